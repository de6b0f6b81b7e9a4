// Stands in for the SIMPL program on a Crestron control processor: it creates one module, sets its
// parameters, starts it and joins its signals to standard input and output, where the mixer's replies are typed as hex.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Crestron.Logos.SplusObjects;

namespace Ahm64Example
{
    /// <summary>
    /// Lets a module be run without a control processor, driven by command-line parameters and
    /// typed signal lines.
    /// </summary>
    public static class Host
    {
        public static int Main( string[] args )
        {
            return Run( args, Console.In, Console.Out );
        }

        public static int Run( string[] args, TextReader input, TextWriter output )
        {
            string name = args.Length > 0 ? args[0] : "";
            // The module class is found by name in the assembly that defines SplusObject, so "Foo"
            // loads UserModule_Foo.UserModuleClass_Foo.
            Type type = typeof( SplusObject ).Assembly.GetType( "UserModule_" + name + ".UserModuleClass_" + name );
            if (type == null)
            {
                Console.Error.WriteLine( "Unknown module '" + name + "'. Usage: MODULE [PARAMETER=value ...] < signals" );
                return 1;
            }
            SplusObject module = (SplusObject)Activator.CreateInstance( type, name, "1", CrestronStringEncoding.eEncodingASCII );
            module.LogosSplusInitialize();
            // The fields are read after LogosSplusInitialize, so the handlers attach to the signal
            // objects that call leaves in them.
            foreach (FieldInfo field in type.GetFields( BindingFlags.Instance | BindingFlags.NonPublic ))
            {
                string signal = field.Name;
                object value = field.GetValue( module );
                if (value is StringOutput text)
                {
                    // Each character is printed as its two-digit uppercase hex code, so "\x01A"
                    // prints as "01 41".
                    text.Changed = data => output.WriteLine( signal + ": " + string.Join( " ", data.Select( c => ((int)c).ToString( "X2" ) ) ) );
                }
                else if (value is AnalogOutput analog)
                {
                    analog.Changed = level => output.WriteLine( signal + " = " + level );
                }
                else if (value is DigitalOutput digital)
                {
                    digital.Changed = state => output.WriteLine( signal + " = " + state );
                }
            }
            // "Level=5" becomes "Level 5", so parameters are parsed exactly like the signal lines
            // read from input, and they take effect before initialization and FunctionMain.
            foreach (string parameter in args.Skip( 1 ))
            {
                Apply( module, parameter.Replace( '=', ' ' ) );
            }
            module.LogosSimplSharpInitialize();
            module.FunctionMain( null );
            string line;
            // Signals are applied one line at a time until the input ends.
            while ((line = input.ReadLine()) != null)
            {
                Apply( module, line );
            }
            // Returning only after WaitForPending lets the module's pending work finish.
            module.WaitForPending();
            return 0;
        }

        /// <summary>
        /// The first word names a private field of the module; the remaining words give the value.
        /// A digital input given no value is pulsed: set to 1, then back to 0.
        /// </summary>
        private static void Apply( SplusObject module, string line )
        {
            try
            {
                // An empty line leaves no words, so words[0] throws and the line is reported and
                // skipped.
                string[] words = line.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
                FieldInfo field = module.GetType().GetField( words[0], BindingFlags.Instance | BindingFlags.NonPublic );
                if (field == null)
                {
                    throw new ArgumentException( "the module has no signal " + words[0] );
                }
                object signal = field.GetValue( module );
                if (signal is BufferInput buffer)
                {
                    // Each word is one hex byte from 00 to FF, so "rx 0A FF" delivers the two
                    // characters 0x0A and 0xFF.
                    buffer.Receive( string.Concat( words.Skip( 1 ).Select( hex => (char)Convert.ToByte( hex, 16 ) ) ) );
                }
                else if (signal is AnalogInput analog)
                {
                    analog.UshortValue = ushort.Parse( words[1] );
                }
                else if (signal is UShortParameter parameter)
                {
                    parameter.Value = ushort.Parse( words[1] );
                }
                else if (words.Length > 1)
                {
                    ((DigitalInput)signal).Value = ushort.Parse( words[1] );
                }
                else
                {
                    ((DigitalInput)signal).Value = 1;
                    ((DigitalInput)signal).Value = 0;
                }
            }
            catch (Exception e)
            {
                // A bad line, such as an unknown name, a missing value or a value outside 0 to
                // 65535, is reported, and reading continues.
                Console.Error.WriteLine( "Skipped '" + line + "': " + e.Message );
            }
        }
    }
}
