// Stand-in for Crestron's SIMPL+ runtime, which no registry serves: only the members that the
// seven modules call, written from those calls, plus the few that a host needs to drive a module.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    /// <summary>
    /// Lets a host drive SIMPL+ module classes in an ordinary process. Setting a DigitalInput from
    /// 0 to nonzero, setting an AnalogInput, or passing data to BufferInput.Receive calls
    /// SplusObject.Run. Receive first appends the data and cuts it to the buffer size. Run then
    /// invokes that signal's handlers in turn while holding the owner's lock. Outputs only pass
    /// each written value to their Changed delegate. A Wait adds itself to a list and starts a
    /// one-shot timer of time × 10 ms. When the timer fires, the Wait takes the same lock and runs
    /// its callback only if it is still listed, so RemoveFromList and CancelAllWait stop it.
    /// WaitForPending checks every 10 ms until both the wait list and the pulse list are empty.
    /// </summary>
    public enum CrestronStringEncoding
    {
        eEncodingASCII,
        eEncodingUTF8
    }

    public delegate void WaitFunction( object stateInfo );

    public class SignalEventArgs : EventArgs
    {
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class InputChangeHandlerWrapper
    {
        internal readonly Func<object, object> m_Handler;

        public InputChangeHandlerWrapper( Func<object, object> handler, bool isSerialHandler )
        {
            m_Handler = handler;
        }
    }

    public abstract class SplusObject
    {
        internal readonly object m_Lock = new object();
        internal readonly List<Wait> m_Waits = new List<Wait>();
        internal readonly List<Wait> m_Pulses = new List<Wait>();
        protected Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        protected Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        protected Dictionary<uint, CrestronString> m_StringInputList = new Dictionary<uint, CrestronString>();
        protected Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        protected Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        protected Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected Dictionary<uint, UShortParameter> m_ParameterList = new Dictionary<uint, UShortParameter>();
        protected SplusStructureBase NVRAM;

        protected SplusObject( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType )
        {
        }

        public abstract void LogosSplusInitialize();

        public abstract void LogosSimplSharpInitialize();

        public virtual object FunctionMain( object __obj__ )
        {
            return __obj__;
        }

        public void WaitForPending()
        {
            while (true)
            {
                lock (m_Lock)
                {
                    if (m_Waits.Count == 0 && m_Pulses.Count == 0)
                    {
                        return;
                    }
                }
                Thread.Sleep( 10 );
            }
        }

        internal void Run( List<InputChangeHandlerWrapper> handlers )
        {
            lock (m_Lock)
            {
                foreach (InputChangeHandlerWrapper wrapper in handlers)
                {
                    wrapper.m_Handler( new SignalEventArgs() );
                }
            }
        }

        protected SplusExecutionContext SplusThreadStartCode( object signalOrWait )
        {
            return new SplusExecutionContext();
        }

        protected SplusExecutionContext SplusFunctionMainStartCode()
        {
            return new SplusExecutionContext();
        }

        protected void WaitForInitializationComplete()
        {
        }

        protected void ObjectCatchHandler( Exception e )
        {
            Console.Error.WriteLine( e );
        }

        protected void ObjectFinallyHandler( SignalEventArgs args = null )
        {
        }

        protected void MakeString( CrestronString target, string format, params object[] args )
        {
            target.UpdateValue( string.Format( format, args ) );
        }

        protected void MakeString( StringOutput target, string format, params object[] args )
        {
            target.UpdateValue( string.Format( format, args ) );
        }

        protected int Byte( CrestronString s, int pos )
        {
            return ((string)s)[pos - 1];
        }

        protected void CreateWait( string name, int time, WaitFunction callback )
        {
            new Wait( this, m_Waits, time, callback );
        }

        protected void CancelAllWait()
        {
            while (m_Waits.Count > 0)
            {
                m_Waits[0].RemoveFromList();
            }
        }
    }

    public class Wait
    {
        private readonly SplusObject m_Owner;
        private readonly List<Wait> m_List;
        private readonly WaitFunction m_Callback;
        private readonly Timer m_Timer;

        internal Wait( SplusObject owner, List<Wait> list, int time, WaitFunction callback )
        {
            m_Owner = owner;
            m_List = list;
            m_Callback = callback;
            lock (owner.m_Lock)
            {
                list.Add( this );
                m_Timer = new Timer( Fire, null, time * 10, Timeout.Infinite );
            }
        }

        private void Fire( object state )
        {
            lock (m_Owner.m_Lock)
            {
                if (m_List.Contains( this ))
                {
                    m_Callback( this );
                }
            }
        }

        public void RemoveFromList()
        {
            m_List.Remove( this );
            m_Timer.Dispose();
        }
    }

    public class CrestronString
    {
        private readonly int m_MaxLength;
        private string m_Value = "";

        public CrestronString( CrestronStringEncoding encoding, int maxLength, SplusObject owner )
        {
            m_MaxLength = maxLength;
        }

        public void UpdateValue( string value )
        {
            m_Value = value.Length > m_MaxLength ? value.Substring( 0, m_MaxLength ) : value;
        }

        public static implicit operator string( CrestronString s )
        {
            return s.m_Value;
        }

        public override string ToString()
        {
            return m_Value;
        }
    }

    public class BufferInput : CrestronString
    {
        private readonly SplusObject m_Owner;
        public readonly List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();

        public BufferInput( uint join, int size, SplusObject owner ) : base( CrestronStringEncoding.eEncodingASCII, size, owner )
        {
            m_Owner = owner;
        }

        public void Receive( string data )
        {
            UpdateValue( this + data );
            m_Owner.Run( OnSerialChange );
        }
    }

    public class DigitalInput
    {
        private readonly SplusObject m_Owner;
        private ushort m_Value;
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();

        public DigitalInput( uint join, SplusObject owner )
        {
            m_Owner = owner;
        }

        public ushort Value
        {
            get { return m_Value; }
            set
            {
                ushort previous = m_Value;
                m_Value = value;
                if (previous == 0 && value != 0)
                {
                    m_Owner.Run( OnDigitalPush );
                }
            }
        }
    }

    public class AnalogInput
    {
        private readonly SplusObject m_Owner;
        private ushort m_Value;
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();

        public AnalogInput( uint join, SplusObject owner )
        {
            m_Owner = owner;
        }

        public ushort UshortValue
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
                m_Owner.Run( OnAnalogChange );
            }
        }
    }

    public class DigitalOutput
    {
        internal readonly SplusObject m_Owner;
        public Action<ushort> Changed;

        public DigitalOutput( uint join, SplusObject owner )
        {
            m_Owner = owner;
        }

        public ushort Value
        {
            set { Changed?.Invoke( value ); }
        }
    }

    public class AnalogOutput
    {
        public Action<ushort> Changed;

        public AnalogOutput( uint join, SplusObject owner )
        {
        }

        public ushort Value
        {
            set { Changed?.Invoke( value ); }
        }
    }

    public class StringOutput
    {
        public Action<string> Changed;

        public StringOutput( uint join, SplusObject owner )
        {
        }

        public void UpdateValue( string value )
        {
            Changed?.Invoke( value );
        }
    }

    public class UShortParameter
    {
        public ushort Value;

        public UShortParameter( uint join, SplusObject owner )
        {
        }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase( SplusObject owner )
        {
        }

        public void PopulateCustomAttributeList( bool isNonVolatile )
        {
        }
    }

    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute( int index, bool isStructure, bool isMember )
        {
        }
    }

    public class SocketInfo
    {
        public bool ResolveHostName;

        public SocketInfo( int count, SplusObject owner )
        {
        }
    }

    public static class InitialParametersClass
    {
        public static bool ResolveHostName;
    }
}

namespace Crestron.Logos.SplusLibrary
{
    using Crestron.Logos.SplusObjects;

    public static class Functions
    {
        public static bool TestForTrue( int value )
        {
            return value != 0;
        }

        public static int BoolToInt( bool value )
        {
            return value ? 1 : 0;
        }

        public static int Not( int value )
        {
            return value == 0 ? 1 : 0;
        }

        public static string Chr( int code )
        {
            return ((char)code).ToString();
        }

        public static int Length( string s )
        {
            return s.Length;
        }

        public static int Find( string what, string source )
        {
            return source.IndexOf( what, StringComparison.Ordinal ) + 1;
        }

        public static string Remove( string what, CrestronString from )
        {
            int position = Find( what, from );
            if (position == 0)
            {
                return "";
            }
            string text = from;
            string removed = text.Substring( 0, position - 1 + what.Length );
            from.UpdateValue( text.Substring( removed.Length ) );
            return removed;
        }

        public static string Left( string s, int n )
        {
            return s.Length > n ? s.Substring( 0, n ) : s;
        }

        public static string Right( string s, int n )
        {
            return s.Length > n ? s.Substring( s.Length - n ) : s;
        }

        public static void ClearBuffer( CrestronString buffer )
        {
            buffer.UpdateValue( "" );
        }

        public static void Pulse( int time, DigitalOutput output )
        {
            output.Value = 1;
            new Wait( output.m_Owner, output.m_Owner.m_Pulses, time, state =>
            {
                output.Value = 0;
                ((Wait)state).RemoveFromList();
            } );
        }
    }
}

namespace Crestron.SimplSharp
{
    /// <summary>
    /// This stub class has no members, unlike the SIMPL# class of the same name, which provides
    /// Enter, Leave and TryEnter.
    /// </summary>
    public class CCriticalSection
    {
    }

    public class CEvent
    {
        private readonly AutoResetEvent m_Event = new AutoResetEvent( false );

        public void Close()
        {
            m_Event.Close();
        }

        public bool Reset()
        {
            return m_Event.Reset();
        }

        public bool Set()
        {
            return m_Event.Set();
        }

        public bool Wait( int timeOutInMs )
        {
            return m_Event.WaitOne( timeOutInMs );
        }
    }

    public class CMutex
    {
        private readonly Mutex m_Mutex = new Mutex();

        public void Close()
        {
            m_Mutex.Close();
        }

        public void ReleaseMutex()
        {
            m_Mutex.ReleaseMutex();
        }

        public bool WaitForMutex()
        {
            return m_Mutex.WaitOne();
        }
    }
}

namespace Crestron.SimplSharp.CrestronIO { }
namespace Crestron.SimplSharpPro { }
namespace Crestron.SimplSharpPro.CrestronThread { }
namespace Crestron.SimplSharpPro.DeviceSupport { }
namespace SSMono.IO { }
namespace SSMono.Text { }
namespace SSMono.Text.RegularExpressions { }
namespace SSMono.Timers { }
namespace SSMono.Xml { }
namespace SSMono.Xml.XPath { }
namespace SSMono.Xml.Xsl { }
namespace Amib.Threading.Internal { }
