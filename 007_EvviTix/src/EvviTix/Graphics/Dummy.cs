namespace EvviTix.Graphics
{
	/// <summary>
	/// Names the namespace of the embedded images (EvviTix.Graphics.*), so that
	/// new Icon(typeof(Dummy), "lock_16.ico") finds them.
	/// </summary>
	public class Dummy
	{
	}
}
