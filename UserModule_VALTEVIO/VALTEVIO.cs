/*
 * Turns a track number and a mono channel choice into a command string on TOMIXER.
 * LogosSplusInitialize creates the signals and string buffers and hooks up the handlers, and
 * FunctionMain then assembles CBUILDHDR from CCMDSYSEXHDR and CFUNCHDR. A push on PLAY sends the
 * command for the current TRACKID, and later TRACKID changes resend it only while PLAY stays high.
 * Both paths go through BUILDCMD, which reads CBUILDHDR and MONOCHNL and sends nothing when the
 * track is out of range.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
using Crestron.SimplSharpPro;
using Crestron.SimplSharpPro.CrestronThread;
using Crestron.SimplSharpPro.DeviceSupport;
using SSMono.IO;
using SSMono.Text;
using SSMono.Text.RegularExpressions;
using SSMono.Timers;
using SSMono.Xml;
using SSMono.Xml.XPath;
using SSMono.Xml.Xsl;

namespace UserModule_VALTEVIO
{
    public class UserModuleClass_VALTEVIO : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        private const uint PLAY__DigitalInput__ = 0;
        private const uint TRACKID__AnalogSerialInput__ = 0;
        private const uint MONOCHNL__AnalogSerialInput__ = 1;
        private const uint FMMIXER__AnalogSerialInput__ = 2;
        private const uint TOMIXER__AnalogSerialOutput__ = 0;
        
        DigitalInput PLAY;
        AnalogInput TRACKID;
        AnalogInput MONOCHNL;
        BufferInput FMMIXER;
        StringOutput TOMIXER;
        CrestronString CCMDSYSEXHDR;
        
        
        CrestronString CFUNCHDR;
        CrestronString CMONO;
        /// <summary>
        /// CBUILDHDR is the prefix of every command BUILDCMD sends, so commands depend on
        /// FunctionMain having assembled it.
        /// </summary>
        CrestronString CBUILDHDR;
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            [SplusStructAttribute(0, false, true)]
            public ushort NSRC = 0;
            
            
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
            
        }
        
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Track numbers 1 through 128 map to a zero-based byte 0 through 127. Any other value,
        /// including 0 or 129, leaves TOMIXER untouched.
        /// </summary>
        private void BUILDCMD (  SplusExecutionContext __context__, ushort NTRACKID )
            { 
            
            __context__.SourceCodeLine = 67;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( NTRACKID >= 1 )) && Functions.TestForTrue ( Functions.BoolToInt (NTRACKID <= 128)) ))  ) ) 
                { 
                __context__.SourceCodeLine = 69;
                // Channels 1 and 2 become bytes 0 and 1. Any other MONOCHNL value, such as 0 or 3,
                // takes the else branch, which also puts a zero byte in that position. So channel
                // 1 and an unset channel give the same command.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt (MONOCHNL  .UshortValue == 1) ) || Functions.TestForTrue ( Functions.BoolToInt (MONOCHNL  .UshortValue == 2) ))  ) ) ) 
                    { 
                    __context__.SourceCodeLine = 70;
                    // Example: with MONOCHNL 2 and track 5, the output is CBUILDHDR, then Chr(1),
                    // then Chr(4), then the closing character.
                    MakeString ( TOMIXER , "{0}{1}{2}÷", CBUILDHDR , Functions.Chr (  MONOCHNL  .UshortValue - 1 ) , Functions.Chr (  NTRACKID - 1 ) ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 72;
                    // The channel byte is written as a literal zero, so only the track byte varies
                    // here. For example, track 128 gives CBUILDHDR, a zero byte, Chr(127) and the
                    // closing character.
                    MakeString ( TOMIXER , "{0}\u0000{1}÷", CBUILDHDR , Functions.Chr (  NTRACKID - 1 ) ) ; 
                    }
                
                } 
            
            
            }
            
        private object TRACKID_OnChange_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 81;
                // While PLAY is low, a track change only updates TRACKID. The command for that
                // value goes out on the next PLAY push.
                if ( Functions.TestForTrue  ( ( PLAY  .Value)  ) ) 
                    { 
                    __context__.SourceCodeLine = 82;
                    BUILDCMD ( __context__ , TRACKID  .UshortValue ) ; 
                    } 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            
        }
        
    private object PLAY_OnPush_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 87;
            // Sends the command for whatever TRACKID holds at the moment of the push, even if it
            // has not changed since the last send.
            BUILDCMD ( __context__ , TRACKID  .UshortValue ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SignalEventArg__); }
        return this;
        
    }
    
public override object FunctionMain (  object __obj__ ) 
    { 
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            
            __context__.SourceCodeLine = 94;
            // The string buffers are filled only after initialization has completed.
            WaitForInitializationComplete ( ) ; 
            __context__.SourceCodeLine = 95;
            MakeString ( CCMDSYSEXHDR , "" ) ; 
            __context__.SourceCodeLine = 96;
            MakeString ( CFUNCHDR , "\u0000\u0006" ) ; 
            __context__.SourceCodeLine = 97;
            // This line must come after the two MakeString calls above, because it copies their
            // contents at this moment. A later change to either part is not reflected until
            // CBUILDHDR is rebuilt.
            MakeString ( CBUILDHDR , "{0}{1}" , CCMDSYSEXHDR , CFUNCHDR ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        return __obj__;
        
    }
    
    public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        // These capacities bound what MakeString can store in each string. CBUILDHDR's capacity of
        // 11 covers the 8 of CCMDSYSEXHDR plus the 2 of CFUNCHDR.
        CCMDSYSEXHDR  = new CrestronString(CrestronStringEncoding.eEncodingUTF8, 8, this );
        CFUNCHDR  = new CrestronString( CrestronStringEncoding.eEncodingUTF8, 2, this );
        CMONO  = new CrestronString( CrestronStringEncoding.eEncodingUTF8, 2, this );
        CBUILDHDR  = new CrestronString( CrestronStringEncoding.eEncodingUTF8, 11, this );
        
        PLAY = new Crestron.Logos.SplusObjects.DigitalInput( PLAY__DigitalInput__, this );
        m_DigitalInputList.Add( PLAY__DigitalInput__, PLAY );
        
        TRACKID = new Crestron.Logos.SplusObjects.AnalogInput( TRACKID__AnalogSerialInput__, this );
        m_AnalogInputList.Add( TRACKID__AnalogSerialInput__, TRACKID );
        
        MONOCHNL = new Crestron.Logos.SplusObjects.AnalogInput( MONOCHNL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( MONOCHNL__AnalogSerialInput__, MONOCHNL );
        
        TOMIXER = new Crestron.Logos.SplusObjects.StringOutput( TOMIXER__AnalogSerialOutput__, this );
        m_StringOutputList.Add( TOMIXER__AnalogSerialOutput__, TOMIXER );
        
        FMMIXER = new Crestron.Logos.SplusObjects.BufferInput( FMMIXER__AnalogSerialInput__, 1024, this );
        m_StringInputList.Add( FMMIXER__AnalogSerialInput__, FMMIXER );
        
        
        // TRACKID changes and PLAY rising edges are routed to the two handlers above. Both
        // handlers end up in BUILDCMD.
        TRACKID.OnAnalogChange.Add( new InputChangeHandlerWrapper( TRACKID_OnChange_0, false ) );
        PLAY.OnDigitalPush.Add( new InputChangeHandlerWrapper( PLAY_OnPush_1, false ) );
        // The attribute list is filled before the structure is handed to the base object's NVRAM
        // property on the next line.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    public UserModuleClass_VALTEVIO ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    /// <summary>
    /// Wraps CEvent so that Reset, Set and Wait report success as the integer 1 and failure as 0
    /// instead of a bool.
    /// </summary>
    public class __CEvent__ : CEvent
    { 
        public __CEvent__() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    /// <summary>
    /// Wraps CMutex in the same way: WaitForMutex returns 1 or 0, and Close and ReleaseMutex pass
    /// straight through to the base class.
    /// </summary>
    public class __CMutex__ : CMutex
    { 
        public __CMutex__() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
     /// <summary>
     /// Follows the same 1-or-0 integer convention as the wrappers above.
     /// </summary>
     public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
}
}
