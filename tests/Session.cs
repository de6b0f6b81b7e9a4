/*
 * Runs one module through Host with the given arguments and input text, and returns its output
 * lines with empty ones dropped.
 */
using System;
using System.IO;
using Ahm64Example;

namespace Ahm64Modules.Tests
{
    internal static class Session
    {
        public static string[] Run( string input, string commandLine )
        {
            StringWriter output = new StringWriter();
            Host.Run( commandLine.Split( ' ' ), new StringReader( input ), output );
            return output.ToString().Split( Environment.NewLine, StringSplitOptions.RemoveEmptyEntries );
        }
    }
}
