/*
 * Drives a two-state mute over a serial link and keeps two complementary feedback outputs in step
 * with it. At startup FunctionMain turns the CONTROLTYPE and CONTROLCHNL parameters into fixed
 * byte strings: two outgoing commands, a poll command and two reply patterns. The MUTEON, MUTEOFF
 * and MUTETOGGLE pushes set the shared NSTATE flag, send the matching command on TOMIXER and
 * refresh feedback through BUILDFB, while POLL only sends the poll string. Text arriving on
 * FMMIXER is searched for the reply patterns, which set NSTATE the same way without sending
 * anything. The strings are empty until FunctionMain has run, so a push before then sends nothing
 * useful.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_WELRAFEN_MUTE_CONTROL_AHM64_R0_0
{
    public class UserModuleClass_WELRAFEN_MUTE_CONTROL_AHM64_R0_0 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Each index constant is used twice in LogosSplusInitialize: once to construct its signal
        /// and once as that signal's key in the matching base-class list.
        /// </summary>
        const uint MUTEON__DigitalInput__ = 0;
        const uint MUTEOFF__DigitalInput__ = 1;
        const uint MUTETOGGLE__DigitalInput__ = 2;
        const uint POLL__DigitalInput__ = 3;
        const uint FMMIXER__AnalogSerialInput__ = 0;
        const uint MUTEONFB__DigitalOutput__ = 0;
        const uint MUTEOFFFB__DigitalOutput__ = 1;
        const uint TOMIXER__AnalogSerialOutput__ = 0;
        /// <summary>
        /// Parameter indexes are kept in their own list, separate from the signal indexes above.
        /// </summary>
        const uint CONTROLTYPE__Parameter__ = 10;
        const uint CONTROLCHNL__Parameter__ = 11;
        
        DigitalInput MUTEON;
        DigitalInput MUTEOFF;
        DigitalInput MUTETOGGLE;
        DigitalInput POLL;
        BufferInput FMMIXER;
        DigitalOutput MUTEONFB;
        DigitalOutput MUTEOFFFB;
        StringOutput TOMIXER;
        UShortParameter CONTROLTYPE;
        UShortParameter CONTROLCHNL;
        /// <summary>
        /// One-character prefixes computed once in FunctionMain and reused in every command and
        /// reply pattern below.
        /// </summary>
        CrestronString CTYPE;
        CrestronString CCTRLCHNL;
        /// <summary>
        /// Slot 1 holds the mute-on command and slot 2 the mute-off command; each slot holds at
        /// most 6 characters.
        /// </summary>
        CrestronString [] CCMD;
        /// <summary>
        /// Patterns searched for in FMMIXER text; a match sets NSTATE to 1 (CONRX) or 0 (COFFRX).
        /// </summary>
        CrestronString CONRX;
        CrestronString COFFRX;
        CrestronString CCMDSYSEXHDR;
        CrestronString CPOLLTYPE;
        CrestronString CPOLLCMD;
        /// <summary>
        /// Holds NSTATE, the single state flag shared by every handler and by BUILDFB.
        /// </summary>
        SplusNVRAM _SplusNVRAM;
        
    /// <summary>
    /// Maps NSTATE onto the two feedback outputs: any nonzero value raises MUTEONFB and lowers
    /// MUTEOFFFB, and zero does the reverse. In each branch the output going low is written first,
    /// so both are never high together.
    /// </summary>
    private void BUILDFB ( SplusExecutionContext __context__ )
        {
        //Defines MUTE BUTTON FEEDBACK BASED UPON RECEIVED MIXER MUTE STATUS
        
        __context__.SourceCodeLine = 94;
        if ( Functions.TestForTrue  ( ( _SplusNVRAM.NSTATE)  ) ) 
            { 
            
            __context__.SourceCodeLine = 96;
            MUTEOFFFB  .Value = 0 ; 
            
            __context__.SourceCodeLine = 97;
            MUTEONFB  .Value = 1 ; 
            } 
        
        else 
            { 
            
            __context__.SourceCodeLine = 101;
            MUTEONFB  .Value = 0 ; 
            
            __context__.SourceCodeLine = 102;
            MUTEOFFFB  .Value = 1 ; 
            } 
        
        
        }
    
object MUTEON_OnPush_0 ( Object __EventInfo__ )
    
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
        {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        __context__.SourceCodeLine = 109;
        // The state and feedback follow the command at once; they do not wait for a reply on
        // FMMIXER.
        _SplusNVRAM.NSTATE = 1 ; 
        
        __context__.SourceCodeLine = 110;
        MakeString ( TOMIXER , "{0}", CCMD [ 1 ] ) ; 
        
        __context__.SourceCodeLine = 111;
        BUILDFB ( __context__ ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
object MUTEOFF_OnPush_1 ( Object __EventInfo__ )
    
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
        {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        __context__.SourceCodeLine = 115;
        // Mirrors MUTEON_OnPush_0 with state 0 and the command in slot 2.
        _SplusNVRAM.NSTATE = 0 ; 
        
        __context__.SourceCodeLine = 116;
        MakeString ( TOMIXER , "{0}", CCMD [ 2 ] ) ; 
        
        __context__.SourceCodeLine = 117;
        BUILDFB ( __context__ ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
object MUTETOGGLE_OnPush_2 ( Object __EventInfo__ )
    
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
        {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        __context__.SourceCodeLine = 121;
        // Not yields 1 for 0 and 0 for any nonzero value, so NSTATE always lands on 0 or 1; for
        // example 1 becomes 0 and the branch below sends CCMD[2].
        _SplusNVRAM.NSTATE = (ushort) ( Functions.Not( _SplusNVRAM.NSTATE ) ) ; 
        
        __context__.SourceCodeLine = 122;
        if ( Functions.TestForTrue  ( ( _SplusNVRAM.NSTATE)  ) ) 
            { 
            
            __context__.SourceCodeLine = 123;
            MakeString ( TOMIXER , "{0}", CCMD [ 1 ] ) ; 
            } 
        
        else 
            { 
            
            __context__.SourceCodeLine = 125;
            MakeString ( TOMIXER , "{0}", CCMD [ 2 ] ) ; 
            } 
        
        __context__.SourceCodeLine = 126;
        BUILDFB ( __context__ ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
object POLL_OnPush_3 ( Object __EventInfo__ )
    
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
        {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        __context__.SourceCodeLine = 131;
        // Only sends the query; NSTATE and feedback change later, when the reply reaches
        // FMMIXER_OnChange_4.
        MakeString ( TOMIXER , "{0}", CPOLLCMD ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
object FMMIXER_OnChange_4 ( Object __EventInfo__ )
    
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
        {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        __context__.SourceCodeLine = 139;
        // Find returns the match position, which is nonzero when found; the on-pattern is tested
        // first, so it wins if both patterns are in the buffer.
        if ( Functions.TestForTrue  ( ( Functions.Find( CONRX , FMMIXER ))  ) ) 
            { 
            
            __context__.SourceCodeLine = 141;
            _SplusNVRAM.NSTATE = 1 ; 
            
            __context__.SourceCodeLine = 142;
            BUILDFB ( __context__ ) ; 
            
            __context__.SourceCodeLine = 143;
            Functions.ClearBuffer ( FMMIXER ) ; 
            } 
        
        else 
            {
            
            __context__.SourceCodeLine = 145;
            if ( Functions.TestForTrue  ( ( Functions.Find( COFFRX , FMMIXER ))  ) ) 
                { 
                
                __context__.SourceCodeLine = 147;
                _SplusNVRAM.NSTATE = 0 ; 
                
                __context__.SourceCodeLine = 148;
                BUILDFB ( __context__ ) ; 
                
                __context__.SourceCodeLine = 149;
                Functions.ClearBuffer ( FMMIXER ) ; 
                } 
            
            else 
                {
                
                __context__.SourceCodeLine = 153;
                // The buffer is cleared in every branch, so each change event starts matching from
                // empty and unmatched text never piles up.
                Functions.ClearBuffer ( FMMIXER ) ; 
                }
            
            }
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
public override object FunctionMain (  object __obj__ ) 
    { 
    try
        {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        __context__.SourceCodeLine = 161;
        // The parameters are read only after this wait returns.
        WaitForInitializationComplete ( ) ; 
        
        __context__.SourceCodeLine = 163;
        // Only values 1 to 3 set CTYPE, each with its own prefix byte; all three compute the
        // channel byte the same way, e.g. CONTROLCHNL 5 gives Chr(4).
        switch ( CONTROLTYPE  .Value)
        
            { 
            case 1 :
            
                {
                
                __context__.SourceCodeLine = 167;
                CTYPE  .UpdateValue ( "\u0090"  ) ; 
                
                __context__.SourceCodeLine = 168;
                CCTRLCHNL  .UpdateValue ( Functions.Chr (  CONTROLCHNL  .Value - 1 )  ) ; 
                
                __context__.SourceCodeLine = 169;
                break ;
                }
            
            case 2 :
            
                {
                
                __context__.SourceCodeLine = 173;
                CTYPE  .UpdateValue ( "\u0091"  ) ; 
                
                __context__.SourceCodeLine = 174;
                CCTRLCHNL  .UpdateValue ( Functions.Chr (  CONTROLCHNL  .Value - 1 )  ) ; 
                
                __context__.SourceCodeLine = 175;
                break ;
                }
            
            case 3 :
            
                {
                
                __context__.SourceCodeLine = 179;
                CTYPE  .UpdateValue ( "\u0092"  ) ; 
                
                __context__.SourceCodeLine = 180;
                CCTRLCHNL  .UpdateValue ( Functions.Chr (  CONTROLCHNL  .Value - 1 )  ) ; 
                
                __context__.SourceCodeLine = 181;
                break ;
                }
            
            } 
            
        
        __context__.SourceCodeLine = 184;
        // Derived from the type value rather than from CTYPE, e.g. CONTROLTYPE 3 gives Chr(2).
        CPOLLTYPE  .UpdateValue ( Functions.Chr (  CONTROLTYPE  .Value - 1 )  ) ; 
        
        __context__.SourceCodeLine = 185;
        MakeString ( CCMDSYSEXHDR , "" ) ; 
        
        __context__.SourceCodeLine = 187;
        // Layout is type, channel, one literal byte, type, channel, trailing byte: 1+1+1+1+1+1 = 6
        // characters, exactly the capacity of each CCMD slot.
        MakeString ( CCMD [ 1 ] , "{0}{1}" + "\u007F" + "{2}{3}\u0000", CTYPE , CCTRLCHNL , CTYPE , CCTRLCHNL ) ; 
        
        __context__.SourceCodeLine = 188;
        // Same layout as CCMD[1]; only the third byte differs, and that byte is what tells on from
        // off.
        MakeString ( CCMD [ 2 ] , "{0}{1}" + "?" + "{2}{3}\u0000", CTYPE , CCTRLCHNL , CTYPE , CCTRLCHNL ) ; 
        
        __context__.SourceCodeLine = 190;
        // Combines CCMDSYSEXHDR, the poll type byte, a literal pair and the channel byte; CPOLLCMD
        // holds up to 14 characters.
        MakeString ( CPOLLCMD , "{0}{1}" + "\u0001\t" + "{2}÷", CCMDSYSEXHDR , CPOLLTYPE , CCTRLCHNL ) ; 
        
        __context__.SourceCodeLine = 193;
        // Unlike the commands, the reply pattern carries CTYPE once and the channel twice:
        // 1+1+1+1+1 = 5 characters, matching the capacity of CONRX and COFFRX. Its third byte
        // matches the one in CCMD[1], and COFFRX likewise matches CCMD[2].
        MakeString ( CONRX , "{0}{1}" + "\u007F" + "{2}\u0000", CTYPE , CCTRLCHNL , CCTRLCHNL ) ; 
        
        __context__.SourceCodeLine = 194;
        MakeString ( COFFRX , "{0}{1}" + "?" + "{2}\u0000", CTYPE , CCTRLCHNL , CCTRLCHNL ) ; 
        
        __context__.SourceCodeLine = 196;
        // Sets the feedback outputs from the stored NSTATE before any input has been pressed.
        BUILDFB ( __context__ ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( ); }
    return __obj__;
    }
    
    public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new SplusNVRAM( this );
        
        // Four slots are allocated, each with a capacity of 6 characters.
        CCMD  = new CrestronString[ 4 ];
        for( uint i = 0; i < 4; i++ )
        {
            CCMD [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 6, this );
        }
        
        CTYPE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
        CCTRLCHNL  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
        CONRX  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 5, this );
        COFFRX  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 5, this );
        CCMDSYSEXHDR  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 8, this );
        CPOLLTYPE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
        CPOLLCMD  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 14, this );
        MUTEON = new DigitalInput( MUTEON__DigitalInput__, this );
        m_DigitalInputList.Add( MUTEON__DigitalInput__, MUTEON );
        
        MUTEOFF = new DigitalInput( MUTEOFF__DigitalInput__, this );
        m_DigitalInputList.Add( MUTEOFF__DigitalInput__, MUTEOFF );
        
        MUTETOGGLE = new DigitalInput( MUTETOGGLE__DigitalInput__, this );
        m_DigitalInputList.Add( MUTETOGGLE__DigitalInput__, MUTETOGGLE );
        
        POLL = new DigitalInput( POLL__DigitalInput__, this );
        m_DigitalInputList.Add( POLL__DigitalInput__, POLL );
        
        MUTEONFB = new DigitalOutput( MUTEONFB__DigitalOutput__, this );
        m_DigitalOutputList.Add( MUTEONFB__DigitalOutput__, MUTEONFB );
        
        MUTEOFFFB = new DigitalOutput( MUTEOFFFB__DigitalOutput__, this );
        m_DigitalOutputList.Add( MUTEOFFFB__DigitalOutput__, MUTEOFFFB );
        
        TOMIXER = new StringOutput( TOMIXER__AnalogSerialOutput__, this );
        m_StringOutputList.Add( TOMIXER__AnalogSerialOutput__, TOMIXER );
        
        // Incoming text collects here, up to 1024 characters, until FMMIXER_OnChange_4 clears it.
        FMMIXER = new BufferInput( FMMIXER__AnalogSerialInput__, 1024, this );
        m_StringInputList.Add( FMMIXER__AnalogSerialInput__, FMMIXER );
        
        CONTROLTYPE = new UShortParameter( CONTROLTYPE__Parameter__, this );
        m_ParameterList.Add( CONTROLTYPE__Parameter__, CONTROLTYPE );
        
        CONTROLCHNL = new UShortParameter( CONTROLCHNL__Parameter__, this );
        m_ParameterList.Add( CONTROLCHNL__Parameter__, CONTROLCHNL );
        
        
        // Handlers are attached only after every signal they touch has been created.
        MUTEON.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTEON_OnPush_0, false ) );
        MUTEOFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTEOFF_OnPush_1, false ) );
        MUTETOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTETOGGLE_OnPush_2, false ) );
        POLL.OnDigitalPush.Add( new InputChangeHandlerWrapper( POLL_OnPush_3, false ) );
        FMMIXER.OnSerialChange.Add( new InputChangeHandlerWrapper( FMMIXER_OnChange_4, true ) );
        
        // Registers the NVRAM structure's fields and hands it to the base class through NVRAM.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    public UserModuleClass_WELRAFEN_MUTE_CONTROL_AHM64_R0_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise, an integer in place of a bool.
    /// </summary>
    public int IsNull( object obj )
    {
        return (obj == null) ? 1 : 0;
    }
    
    /// <summary>
    /// Container for the NVRAM fields; NSTATE starts at 0, which BUILDFB shows as MUTEOFFFB high.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        [SplusStructAttribute(0, false, true)]
        public ushort NSTATE = 0;
        
        
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) { }
    }
    
    /// <summary>
    /// Wraps CMutex so that WaitForMutex reports success as 1 and failure as 0 instead of a bool.
    /// </summary>
    public class __CMutex__ : CMutex
    {
         public __CMutex__() { }
         public void Close() { base.Close(); }
         public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
         public new void ReleaseMutex() { base.ReleaseMutex(); }
    }
     /// <summary>
     /// Wraps CEvent so that Reset, Set and Wait report their bool results as 1 or 0.
     /// </summary>
     public class __CEvent__ : CEvent
     {
         public __CEvent__() { }
         public void Close() { base.Close(); }
         public new int Reset() { return base.Reset() ? 1 : 0; }
         public new int Set() { return base.Set() ? 1 : 0; }
         public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    
}
}
