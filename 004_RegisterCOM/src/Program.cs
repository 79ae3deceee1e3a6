/*
 * Reads an assembly path from a /file: argument, runs the runtime's RegAsm.exe to unregister its
 * type library, waits, then starts RegAsm again to re-register it.
 */
using System;


namespace RegisterCOM
{
    class Program
    {

        static void Main(string[] args)
        {
            string strFileName = "";
            string runtimePath = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory();
            if (args.Length < 1)
            {//参数不足1个
                return;
            }

            for (int i = 0; i < args.Length; i++)
            {
                args[i].ToLower().CompareTo("/verbose");
                if (args[i].ToLower().StartsWith("/file:"))
                {//文件编译名称，设置等于后面的字符串。
                    // Only the first colon splits, so /file:C:\a.dll yields C:\a.dll with its case
                    // kept; a later /file: wins.
                    int n = args[i].ToLower().IndexOf(":");
                    strFileName = args[i].Substring(n + 1);
                }


            }
            // Stripping then re-adding quotes passes a path with spaces as one argument.
            string quotedFileName = "\"" + strFileName.Replace("\"", "") + "\"";
            System.Diagnostics.Process unregister = System.Diagnostics.Process.Start(runtimePath + "\\RegAsm.exe", " /tlb /unregister " + quotedFileName);
            if (unregister != null)
            {
                unregister.WaitForExit();
            }
            System.Diagnostics.Process.Start(runtimePath + "\\RegAsm.exe", " /tlb " + quotedFileName);
            Console.WriteLine(runtimePath + @"RegAsm.exe /tlb " + strFileName);
        }

    }
}
