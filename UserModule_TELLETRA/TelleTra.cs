/*
 * Sends a source-select command for one zone to a mixer over a serial output and tracks the
 * selected source from the mixer's replies. FunctionMain builds a header once from fixed strings
 * and the zone-channel parameter. BUILDCMD appends the zero-based source byte and a "÷" terminator
 * to that header and sends it. A SOURCE change sends only while TAKE is high, and a TAKE push
 * sends the current SOURCE. FMMIXER parses replies framed by the same header and terminator, and
 * both paths store the source in NVRAM and echo it on SOURCEFB.
 */
using System;
using System.Collections.Generic;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronIO;

namespace UserModule_TELLETRA
{
    public class UserModuleClass_TELLETRA : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        Crestron.Logos.SplusObjects.DigitalInput TAKE;
        Crestron.Logos.SplusObjects.AnalogInput SOURCE;
        Crestron.Logos.SplusObjects.BufferInput FMMIXER;
        Crestron.Logos.SplusObjects.AnalogOutput SOURCEFB;
        Crestron.Logos.SplusObjects.StringOutput TOMIXER;
        UShortParameter ZONECHNL;
        CrestronString CCMDSYSEXHDR;
        CrestronString CFUNCHDR;
        CrestronString CSRC;
        /// <summary>
        /// Built once in FunctionMain and used both as the prefix of every outgoing command and as
        /// the marker searched for in incoming replies.
        /// </summary>
        CrestronString CBUILDHDR;
        CrestronString CZONECHNL;
        CrestronString CCMD;
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Only sources 1 through 14 pass the check; 0 or anything above 14 sends nothing and
        /// leaves NSRC and SOURCEFB unchanged. For example, NSOURCE 3 sends header + Chr(2) + "÷"
        /// and stores 3.
        /// </summary>
        private void BUILDCMD (  SplusExecutionContext __context__, ushort NSOURCE ) 
            { 
            
            __context__.SourceCodeLine = 85;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( (NSOURCE >= 1) )) && Functions.TestForTrue ( Functions.BoolToInt ( (NSOURCE <= 14) )) ) ))  ) 
                { 
                __context__.SourceCodeLine = 87;
                // The byte sent is one less than the source number, so the mixer sees zero-based
                // sources; FMMIXER_OnChange_2 adds the 1 back when parsing replies.
                TOMIXER  .UpdateValue ( CBUILDHDR + Functions.Chr (  NSOURCE - 1 ) + "÷"  ) ; 
                __context__.SourceCodeLine = 88;
                // Feedback is set from the stored value, so SOURCEFB always matches what NVRAM
                // holds after a send.
                _SplusNVRAM.NSRC = NSOURCE ; 
                __context__.SourceCodeLine = 89;
                SOURCEFB  .Value = _SplusNVRAM.NSRC ; 
                } 
            
            
        }
        
    private object SOURCE_OnChange_0 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 97;
            // While TAKE is low a SOURCE change is ignored; the new value goes out on the next
            // TAKE push.
            if ( Functions.TestForTrue  ( ( TAKE  .Value)  ) ) 
                {
                __context__.SourceCodeLine = 98;
                BUILDCMD (  __context__ , SOURCE  .UshortValue ) ; 
                }
            
            
        }
        catch (Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SignalEventArg__); }
        return this;
        
    }
    
private object TAKE_OnPush_1 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 103;
        // Sends the current SOURCE on every push, even if it has not changed, so a push repeats
        // the last selection.
        BUILDCMD (  __context__ , SOURCE  .UshortValue ) ; 
        
        
    }
    catch (Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

private object FMMIXER_OnChange_2 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        CrestronString CBUFFER;
        CrestronString CCMDHDR;
        // Per-call work strings of up to 100 characters; nothing parsed here survives between
        // calls except what is left in FMMIXER.
        CBUFFER  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this ); 
        CCMDHDR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this ); 
        
        
        __context__.SourceCodeLine = 110;
        // Consumes FMMIXER frame by frame, leaving the loop when the buffer is empty or only a
        // partial frame remains.
        while ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( FMMIXER ) > 0 ))  ) ) 
            { 
            __context__.SourceCodeLine = 112;
            // A reply is handled only when both the header and the terminator are present in the
            // buffer.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.Find( CBUILDHDR , FMMIXER )) && Functions.TestForTrue ( Functions.Find( "÷" , FMMIXER )) ))  ) ) 
                { 
                __context__.SourceCodeLine = 114;
                // Takes everything up to and including the first "÷" out of FMMIXER, so each pass
                // removes exactly one chunk.
                CBUFFER  .UpdateValue ( Functions.Remove ( "÷" , FMMIXER )  ) ; 
                __context__.SourceCodeLine = 115;
                // Removes everything through the header from the chunk, leaving the source byte
                // and terminator in CBUFFER.
                CCMDHDR  .UpdateValue ( Functions.Remove ( CBUILDHDR , CBUFFER )  ) ; 
                // A non-empty result means the header was found in this chunk, so the first
                // remaining byte is the source.
                if ( Functions.TestForTrue  ( ( Functions.Length( CCMDHDR ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 118;
                    // Converts the mixer's zero-based byte back to the 1-based source; a reply
                    // byte of 4 stores and reports 5.
                    _SplusNVRAM.NSRC = (ushort) ( (Byte( CBUFFER , 1 ) + 1) ) ; 
                    __context__.SourceCodeLine = 119;
                    SOURCEFB  .Value = _SplusNVRAM.NSRC ; 
                    } 
                } 
            
            else 
                {
                // Header present but terminator not yet received: keep the partial frame and wait
                // for more data.
                if ( Functions.TestForTrue  ( ( Functions.Find( CBUILDHDR , FMMIXER ))  ) ) 
                    break ; 
                __context__.SourceCodeLine = 125;
                // No header in the buffer at all, so its contents cannot form a reply and are
                // dropped.
                Functions.ClearBuffer ( FMMIXER ) ; 
                }
            
            __context__.SourceCodeLine = 110;
            } 
        
        
    }
    catch (Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

public override object FunctionMain (  object __obj__ ) 
    { 
    try
        {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        
        __context__.SourceCodeLine = 133;
        // Parameters such as ZONECHNL are read only after initialization completes, so the header
        // is built from the configured value.
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 134;
        CCMDSYSEXHDR  .UpdateValue ( ""  ) ; 
        __context__.SourceCodeLine = 135;
        CFUNCHDR  .UpdateValue ( "\u0000\b"  ) ; 
        __context__.SourceCodeLine = 136;
        // The zone parameter is 1-based and sent as a zero-based byte; ZONECHNL 1 becomes Chr(0).
        CZONECHNL  .UpdateValue ( Functions.Chr (  ZONECHNL  .Value - 1 )  ) ; 
        __context__.SourceCodeLine = 137;
        // The header must be built before any command is sent or any reply parsed, since BUILDCMD
        // and the FMMIXER handler both depend on it.
        CBUILDHDR  .UpdateValue ( CCMDSYSEXHDR + CFUNCHDR + CZONECHNL  ) ; 
        
        
    }
    catch (Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__;
    }
    
    
    /// <summary>
    /// Allocates the strings with fixed capacities, registers each signal under its join index and
    /// attaches the event handlers.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        CCMDSYSEXHDR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 8, this );
        CFUNCHDR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2, this );
        CSRC  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2, this );
        CBUILDHDR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 11, this );
        CZONECHNL  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2, this );
        CCMD  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 13, this );
        
        TAKE = new Crestron.Logos.SplusObjects.DigitalInput( TAKE__DigitalInput__, this );
        m_DigitalInputList.Add( TAKE__DigitalInput__, TAKE );
        
        SOURCE = new Crestron.Logos.SplusObjects.AnalogInput( SOURCE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( SOURCE__AnalogSerialInput__, SOURCE );
        
        SOURCEFB = new Crestron.Logos.SplusObjects.AnalogOutput( SOURCEFB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( SOURCEFB__AnalogSerialOutput__, SOURCEFB );
        
        TOMIXER = new Crestron.Logos.SplusObjects.StringOutput( TOMIXER__AnalogSerialOutput__, this );
        m_StringOutputList.Add( TOMIXER__AnalogSerialOutput__, TOMIXER );
        
        // The reply buffer holds up to 1024 bytes; partial frames kept by the parser accumulate
        // here between events.
        FMMIXER = new Crestron.Logos.SplusObjects.BufferInput( FMMIXER__AnalogSerialInput__, 1024, this );
        m_StringInputList.Add( FMMIXER__AnalogSerialInput__, FMMIXER );
        
        ZONECHNL = new Crestron.Logos.SplusObjects.UShortParameter( ZONECHNL__Parameter__, this );
        m_ParameterList.Add( ZONECHNL__Parameter__, ZONECHNL );
        
        
        SOURCE.OnAnalogChange.Add( new InputChangeHandlerWrapper( SOURCE_OnChange_0, false ) );
        TAKE.OnDigitalPush.Add( new InputChangeHandlerWrapper( TAKE_OnPush_1, false ) );
        FMMIXER.OnSerialChange.Add( new InputChangeHandlerWrapper( FMMIXER_OnChange_2, true ) );
        
        // Registering the structure as NVRAM lets NSRC keep its value across restarts.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    public UserModuleClass_TELLETRA ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    /// <summary>
    /// Join indexes are numbered per signal kind, so the same number can appear in different lists.
    /// </summary>
    const uint TAKE__DigitalInput__ = 0;
    const uint SOURCE__AnalogSerialInput__ = 0;
    const uint FMMIXER__AnalogSerialInput__ = 1;
    const uint SOURCEFB__AnalogSerialOutput__ = 0;
    const uint TOMIXER__AnalogSerialOutput__ = 1;
    const uint ZONECHNL__Parameter__ = 10;
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise, giving an integer result instead of a bool.
    /// </summary>
    public int IsNull( object obj ) {  return (obj == null) ? 1 : 0; }
    
    
    
    
    /// <summary>
    /// Holds NSRC, the last selected 1-based source, shared by the send path in BUILDCMD and the
    /// reply path in the FMMIXER handler.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        [SplusStructAttribute(0, false, true)]
        public ushort NSRC = 0;
        
        
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
        
    }
    
    /// <summary>
    /// Wraps CEvent so Reset, Set and Wait report their bool results as 1 or 0.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() : base() {}
        public void Close() { base.Close(); }
        
        public int Reset() { return base.Reset() ? 1 : 0; }
        
        public int Set() { return base.Set() ? 1 : 0; }
        
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
        
    }
    
    /// <summary>
    /// Wraps CMutex so WaitForMutex reports its bool result as 1 or 0.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() : base() {}
        public void Close() { base.Close(); }
        
        public void ReleaseMutex() { base.ReleaseMutex(); }
        
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        
    }
    
}
}
