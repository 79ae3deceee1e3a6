using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Flexcrypt.Tests")]
