/*
 * Drives a mute state on an external device over a serial output and reports that state as two
 * digital feedback outputs. FunctionMain builds the mute-on, mute-off and poll strings once from
 * three numeric parameters. The MUTEON, MUTEOFF and MUTETOGGLE push handlers set the shared NSTATE
 * value, send the matching command on TOMIXER and schedule a wait; the wait's callback sends the
 * poll string and refreshes feedback. Replies arriving on FMMIXER are searched for either command
 * string, which sets NSTATE and feedback to match the device. NSTATE lives in the NVRAM structure
 * and is the one state every handler reads or writes.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_SYSALIA
{
    /// <summary>
    /// Module whose inputs, outputs and parameters are registered in LogosSplusInitialize; all
    /// behaviour after start-up runs in the event handlers and wait callbacks below.
    /// </summary>
    public class UserModuleClass_SYSALIA : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Push-only triggers: each is wired to an OnPush handler, so releasing them does nothing.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalInput MUTEON;
        Crestron.Logos.SplusObjects.DigitalInput MUTEOFF;
        Crestron.Logos.SplusObjects.DigitalInput MUTETOGGLE;
        Crestron.Logos.SplusObjects.DigitalInput POLL;
        /// <summary>
        /// Collects device replies, up to 1024 characters, until FMMIXER_OnChange_4 clears them.
        /// </summary>
        Crestron.Logos.SplusObjects.BufferInput FMMIXER;
        /// <summary>
        /// Feedback pair written only by BUILDFB, which keeps exactly one of the two high.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalOutput MUTEONFB;
        Crestron.Logos.SplusObjects.DigitalOutput MUTEOFFFB;
        /// <summary>
        /// Every command and poll string leaves the module through this output.
        /// </summary>
        Crestron.Logos.SplusObjects.StringOutput TOMIXER;
        /// <summary>
        /// These values are taken as 1-based: FunctionMain subtracts 1 from each before turning it
        /// into one character of the command strings.
        /// </summary>
        UShortParameter IPTCONTROLTYPE;
        UShortParameter IPTCONTROLCHNL;
        UShortParameter OPTCONTROLCHNL;
        /// <summary>
        /// These arrays are filled and read only at indices 1 and 2.
        /// </summary>
        CrestronString [] CTYPE;
        CrestronString [] CCTRLCHNL;
        /// <summary>
        /// CCMD[1] is the mute-on command and CCMD[2] the mute-off command. They are also the
        /// patterns searched for in FMMIXER replies.
        /// </summary>
        CrestronString [] CCMD;
        CrestronString CCMDSYSEXHDR;
        /// <summary>
        /// Query string sent after every mute change and on each POLL push.
        /// </summary>
        CrestronString CPOLLCMD;
        /// <summary>
        /// Delegates bound in LogosSplusInitialize; each one fires once for each CreateWait call in
        /// its push handler.
        /// </summary>
        private WaitFunction __SPLS_TMPVAR__WAITLABEL_6___Callback;
        private WaitFunction __SPLS_TMPVAR__WAITLABEL_7___Callback;
        private WaitFunction __SPLS_TMPVAR__WAITLABEL_8___Callback;
        /// <summary>
        /// Holds NSTATE, the only mute state: 1 drives MUTEONFB high and 0 drives MUTEOFFFB high.
        /// </summary>
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Indices that place each signal in the base class lists; parameters are numbered
        /// separately, from 10.
        /// </summary>
        const uint MUTEON__DigitalInput__ = 0;
        const uint MUTEOFF__DigitalInput__ = 1;
        const uint MUTETOGGLE__DigitalInput__ = 2;
        const uint POLL__DigitalInput__ = 3;
        const uint FMMIXER__AnalogSerialInput__ = 0;
        const uint MUTEONFB__DigitalOutput__ = 0;
        const uint MUTEOFFFB__DigitalOutput__ = 1;
        const uint TOMIXER__AnalogSerialOutput__ = 0;
        const uint IPTCONTROLTYPE__Parameter__ = 10;
        const uint IPTCONTROLCHNL__Parameter__ = 11;
        const uint OPTCONTROLCHNL__Parameter__ = 12;
        
        /// <summary>
        /// Maps NSTATE onto the two outputs. Non-zero gives MUTEONFB 1 and MUTEOFFFB 0; zero gives
        /// the reverse. In each branch the output going low is cleared first, so the two are never
        /// high together.
        /// </summary>
        private void BUILDFB (  SplusExecutionContext __context__ ) 
            { 
            __context__.SourceCodeLine = 102;
            if ( Functions.TestForTrue  ( ( _SplusNVRAM.NSTATE)  ) ) 
                { 
                __context__.SourceCodeLine = 104;
                MUTEOFFFB  .Value = 0 ; 
                __context__.SourceCodeLine = 105;
                MUTEONFB  .Value = 1 ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 109;
                MUTEONFB  .Value = 0 ; 
                __context__.SourceCodeLine = 110;
                MUTEOFFFB  .Value = 1 ; 
                } 
            
            
            }
            
        /// <summary>
        /// Sets NSTATE to 1 before any reply arrives. The wait callback then polls and redraws
        /// feedback from NSTATE, which still holds 1 unless a reply has changed it.
        /// </summary>
        object MUTEON_OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 117;
                _SplusNVRAM.NSTATE = 1 ; 
                __context__.SourceCodeLine = 118;
                MakeString ( TOMIXER , "{0}" , CCMD [ 1 ] ) ; 
                __context__.SourceCodeLine = 119;
                // The poll goes out only after a 5-unit wait, not straight after the command,
                // which gives the device time to apply the command before it is queried.
                CreateWait ( "__SPLS_TMPVAR__WAITLABEL_6__" , 5 , __SPLS_TMPVAR__WAITLABEL_6___Callback ) ;
                }
                
                catch ( System.Exception __Exception__ ) { ObjectCatchHandler ( __Exception__ ) ; }
                finally { ObjectFinallyHandler( __SignalEventArg__ ); }
                return this;
                
            }
            
        /// <summary>
        /// Runs when the MUTEON wait expires. It removes the wait from the pending list, sends the
        /// poll and redraws feedback from whatever NSTATE holds by then.
        /// </summary>
        public void __SPLS_TMPVAR__WAITLABEL_6___CallbackFn( object stateInfo )
        {
        
            try
            {
                Wait __LocalWait__ = (Wait)stateInfo;
                SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
                __LocalWait__.RemoveFromList();
                
                
                __context__.SourceCodeLine = 121;
                MakeString ( TOMIXER , "{0}" , CPOLLCMD ) ; 
                __context__.SourceCodeLine = 122;
                BUILDFB (  __context__  ) ; 
                
            
        
        
        }
        catch(Exception ex) { ObjectCatchHandler(ex); }
        finally { ObjectFinallyHandler(); }
        }
    
        
    /// <summary>
    /// Same as MUTEON_OnPush_0, but for mute off: it sets NSTATE to 0, sends CCMD[2] and uses its
    /// own wait label and callback.
    /// </summary>
    object MUTEOFF_OnPush_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 127;
            _SplusNVRAM.NSTATE = 0 ; 
            __context__.SourceCodeLine = 128;
            MakeString ( TOMIXER , "{0}" , CCMD [ 2 ] ) ; 
            __context__.SourceCodeLine = 129;
            CreateWait ( "__SPLS_TMPVAR__WAITLABEL_7__" , 5 , __SPLS_TMPVAR__WAITLABEL_7___Callback ) ;
            }
            
            catch ( System.Exception __Exception__ ) { ObjectCatchHandler ( __Exception__ ) ; }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Runs when the MUTEOFF wait expires and does the same poll and feedback refresh as the MUTEON
    /// callback.
    /// </summary>
    public void __SPLS_TMPVAR__WAITLABEL_7___CallbackFn( object stateInfo )
    {
    
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            
            __context__.SourceCodeLine = 131;
            MakeString ( TOMIXER , "{0}" , CPOLLCMD ) ; 
            __context__.SourceCodeLine = 132;
            BUILDFB (  __context__  ) ; 
            
        
    
    
    }
    catch(Exception ex) { ObjectCatchHandler(ex); }
    finally { ObjectFinallyHandler(); }
    }

    
/// <summary>
/// Flips NSTATE between 0 and 1 and sends the command for the new state. For example, NSTATE 1
/// becomes 0 and CCMD[2] is sent.
/// </summary>
object MUTETOGGLE_OnPush_2 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 137;
        _SplusNVRAM.NSTATE = (ushort) ( Functions.Not( _SplusNVRAM.NSTATE ) ) ; 
        __context__.SourceCodeLine = 138;
        // Functions.Not yields only 0 or 1, so exactly one of these two branches runs.
        if  ( _SplusNVRAM.NSTATE == 1 ) 
            { 
            __context__.SourceCodeLine = 139;
            MakeString ( TOMIXER , "{0}" , CCMD [ 1 ] ) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 140;
            if  ( _SplusNVRAM.NSTATE == 0 ) 
                { 
                __context__.SourceCodeLine = 141;
                MakeString ( TOMIXER , "{0}" , CCMD [ 2 ] ) ; 
                } 
            
            } 
            
        __context__.SourceCodeLine = 142;
        CreateWait ( "__SPLS_TMPVAR__WAITLABEL_8__" , 5 , __SPLS_TMPVAR__WAITLABEL_8___Callback ) ;
        }
        
        catch ( System.Exception __Exception__ ) { ObjectCatchHandler ( __Exception__ ) ; }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Runs when the toggle wait expires and does the same poll and feedback refresh as the other two
/// callbacks.
/// </summary>
public void __SPLS_TMPVAR__WAITLABEL_8___CallbackFn( object stateInfo )
{

    try
    {
        Wait __LocalWait__ = (Wait)stateInfo;
        SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        __LocalWait__.RemoveFromList();
        
        
        __context__.SourceCodeLine = 144;
        MakeString ( TOMIXER , "{0}" , CPOLLCMD ) ; 
        __context__.SourceCodeLine = 145;
        BUILDFB (  __context__  ) ; 
        
    
    
    }
    catch(Exception ex) { ObjectCatchHandler(ex); }
    finally { ObjectFinallyHandler(); }
    }


/// <summary>
/// Only sends the query. NSTATE and feedback change later, when FMMIXER_OnChange_4 parses the
/// reply.
/// </summary>
object POLL_OnPush_3 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 151;
        MakeString ( TOMIXER , "{0}" , CPOLLCMD ) ; 
        }
        
        catch ( System.Exception __Exception__ ) { ObjectCatchHandler ( __Exception__ ) ; }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Parses replies by searching the whole buffer, first for the mute-on string and then for the
/// mute-off string. A match sets NSTATE and feedback; otherwise the state is left as it was. The
/// buffer is emptied in every branch, so a command string must arrive complete within one change to
/// be recognised.
/// </summary>
object FMMIXER_OnChange_4 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 158;
        // If both strings are present, this check wins and NSTATE becomes 1.
        if ( Functions.TestForTrue  ( ( Functions.Find( CCMD[ 1 ] , FMMIXER ))  ) ) 
            { 
            __context__.SourceCodeLine = 160;
            _SplusNVRAM.NSTATE = 1 ; 
            __context__.SourceCodeLine = 161;
            BUILDFB (  __context__  ) ; 
            __context__.SourceCodeLine = 162;
            Functions.ClearBuffer ( FMMIXER ) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 164;
            if ( Functions.TestForTrue  ( ( Functions.Find( CCMD[ 2 ] , FMMIXER ))  ) ) 
                { 
                __context__.SourceCodeLine = 166;
                _SplusNVRAM.NSTATE = 0 ; 
                __context__.SourceCodeLine = 167;
                BUILDFB (  __context__  ) ; 
                __context__.SourceCodeLine = 168;
                Functions.ClearBuffer ( FMMIXER ) ; 
                } 
            
            else 
                { 
                // Unmatched data is also discarded, so leftover bytes can never join later data to
                // form a false match.
                __context__.SourceCodeLine = 172;
                Functions.ClearBuffer ( FMMIXER ) ; 
                } 
            
            } 
        
        }
        
        catch ( System.Exception __Exception__ ) { ObjectCatchHandler ( __Exception__ ) ; }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Runs once at start-up. It waits for initialisation, turns the parameters into characters,
/// assembles the three strings from them and then shows the stored state on the feedback outputs.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        __context__.SourceCodeLine = 179;
        // Parameter values are read only after this returns, because they feed every string built
        // below.
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 181;
        // Each parameter becomes one character whose code is the value minus 1. For example, an
        // IPTCONTROLTYPE of 5 gives the character with code 4.
        CTYPE [ 1]  .UpdateValue ( Functions.Chr (  IPTCONTROLTYPE  .Value - 1  )  ) ; 
        __context__.SourceCodeLine = 182;
        CTYPE [ 2]  .UpdateValue ( "\u0001"  ) ; 
        __context__.SourceCodeLine = 184;
        CCTRLCHNL [ 1]  .UpdateValue ( Functions.Chr (  IPTCONTROLCHNL  .Value - 1  )  ) ; 
        __context__.SourceCodeLine = 185;
        CCTRLCHNL [ 2]  .UpdateValue ( Functions.Chr (  OPTCONTROLCHNL  .Value - 1  )  ) ; 
        __context__.SourceCodeLine = 188;
        CCMDSYSEXHDR  .UpdateValue ( ""  ) ; 
        __context__.SourceCodeLine = 191;
        // The two mute strings share the same header, type and channel characters. They differ
        // only in the character just before the last one, which is what lets FMMIXER_OnChange_4
        // tell the two replies apart.
        MakeString ( CCMD [ 1] , "{0}{1}\u0003{2}{3}{4}\u007F\u00F7" , CCMDSYSEXHDR , CTYPE [ 1 ] , CCTRLCHNL [ 1 ] , CTYPE [ 2 ] , CCTRLCHNL [ 2 ] ) ; 
        __context__.SourceCodeLine = 192;
        MakeString ( CCMD [ 2] , "{0}{1}\u0003{2}{3}{4}?\u00F7" , CCMDSYSEXHDR , CTYPE [ 1 ] , CCTRLCHNL [ 1 ] , CTYPE [ 2 ] , CCTRLCHNL [ 2 ] ) ; 
        __context__.SourceCodeLine = 193;
        // The poll string uses the same addressing characters, with its own fixed characters
        // around them.
        MakeString ( CPOLLCMD , "{0}{1}\u0001\u000F\u0003{2}{3}{4}\u00F7" , CCMDSYSEXHDR , CTYPE [ 1 ] , CCTRLCHNL [ 1 ] , CTYPE [ 2 ] , CCTRLCHNL [ 2 ] ) ; 
        __context__.SourceCodeLine = 198;
        // Drives the outputs from the NSTATE held in NVRAM, so feedback is set before any push or
        // reply.
        BUILDFB (  __context__  ) ; 
        
        
    }
    
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
    return __obj__; 
    }
    
/// <summary>
/// Creates the strings, registers each signal under its index, binds the wait callbacks and then
/// attaches the handlers. The callbacks exist before any push handler can pass them to CreateWait.
/// </summary>
public override void LogosSplusInitialize()
{
    
    _SplusNVRAM = new SplusNVRAM( this );
    
    // Capacities are fixed here: CCMD and CPOLLCMD hold up to 20 characters each, and each type or
    // channel slot holds 2.
    CCMDSYSEXHDR  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 8, this );
    CPOLLCMD  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 20, this );
    
    CTYPE  = new CrestronString[ 3 ];
    for( uint i = 0; i < 3; i++ )
        CTYPE [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
    
    CCTRLCHNL  = new CrestronString[ 3 ];
    for( uint i = 0; i < 3; i++ )
        CCTRLCHNL [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
    
    CCMD  = new CrestronString[ 4 ];
    for( uint i = 0; i < 4; i++ )
        CCMD [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 20, this );
    
    MUTEON = new Crestron.Logos.SplusObjects.DigitalInput( MUTEON__DigitalInput__, this );
    m_DigitalInputList.Add( MUTEON__DigitalInput__, MUTEON );
    
    MUTEOFF = new Crestron.Logos.SplusObjects.DigitalInput( MUTEOFF__DigitalInput__, this );
    m_DigitalInputList.Add( MUTEOFF__DigitalInput__, MUTEOFF );
    
    MUTETOGGLE = new Crestron.Logos.SplusObjects.DigitalInput( MUTETOGGLE__DigitalInput__, this );
    m_DigitalInputList.Add( MUTETOGGLE__DigitalInput__, MUTETOGGLE );
    
    POLL = new Crestron.Logos.SplusObjects.DigitalInput( POLL__DigitalInput__, this );
    m_DigitalInputList.Add( POLL__DigitalInput__, POLL );
    
    MUTEONFB = new Crestron.Logos.SplusObjects.DigitalOutput( MUTEONFB__DigitalOutput__, this );
    m_DigitalOutputList.Add( MUTEONFB__DigitalOutput__, MUTEONFB );
    
    MUTEOFFFB = new Crestron.Logos.SplusObjects.DigitalOutput( MUTEOFFFB__DigitalOutput__, this );
    m_DigitalOutputList.Add( MUTEOFFFB__DigitalOutput__, MUTEOFFFB );
    
    TOMIXER = new Crestron.Logos.SplusObjects.StringOutput( TOMIXER__AnalogSerialOutput__, this );
    m_StringOutputList.Add( TOMIXER__AnalogSerialOutput__, TOMIXER );
    
    // The 1024-character capacity limits how much reply data can build up before
    // FMMIXER_OnChange_4 clears it.
    FMMIXER = new Crestron.Logos.SplusObjects.BufferInput( FMMIXER__AnalogSerialInput__, 1024, this );
    m_StringInputList.Add( FMMIXER__AnalogSerialInput__, FMMIXER );
    
    IPTCONTROLTYPE = new Crestron.Logos.SplusObjects.UShortParameter( IPTCONTROLTYPE__Parameter__, this );
    m_ParameterList.Add( IPTCONTROLTYPE__Parameter__, IPTCONTROLTYPE );
    
    IPTCONTROLCHNL = new Crestron.Logos.SplusObjects.UShortParameter( IPTCONTROLCHNL__Parameter__, this );
    m_ParameterList.Add( IPTCONTROLCHNL__Parameter__, IPTCONTROLCHNL );
    
    OPTCONTROLCHNL = new Crestron.Logos.SplusObjects.UShortParameter( OPTCONTROLCHNL__Parameter__, this );
    m_ParameterList.Add( OPTCONTROLCHNL__Parameter__, OPTCONTROLCHNL );
    
    
    __SPLS_TMPVAR__WAITLABEL_6___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_6___CallbackFn );
    __SPLS_TMPVAR__WAITLABEL_7___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_7___CallbackFn );
    __SPLS_TMPVAR__WAITLABEL_8___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_8___CallbackFn );
    
    MUTEON.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTEON_OnPush_0, false ) );
    MUTEOFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTEOFF_OnPush_1, false ) );
    MUTETOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTETOGGLE_OnPush_2, false ) );
    POLL.OnDigitalPush.Add( new InputChangeHandlerWrapper( POLL_OnPush_3, false ) );
    FMMIXER.OnSerialChange.Add( new InputChangeHandlerWrapper( FMMIXER_OnChange_4, true ) );
    
    // Registers the attributes declared on SplusNVRAM and hands the structure to the base class,
    // which makes NSTATE the module's stored state.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

/// <summary>
/// No SIMPL# set-up is needed here; all set-up happens in LogosSplusInitialize.
/// </summary>
public override void LogosSimplSharpInitialize()
{
    
    
}

/// <summary>
/// Passes the instance name, reference id and encoding straight to the base class.
/// </summary>
public UserModuleClass_SYSALIA ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}

/// <summary>
/// Storage structure with one attributed field. NSTATE starts at 0, which BUILDFB shows as
/// MUTEOFFFB high.
/// </summary>
[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    [SplusStructAttribute(0, false, true)]
    public ushort NSTATE = 0;
    
    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    
}

/// <summary>
/// Returns 1 for null and 0 otherwise, using the same integer-for-boolean style as the wrappers
/// below.
/// </summary>
public int IsNull ( object obj )
{
    return (obj == null) ? 1 : 0;
}

/// <summary>
/// Event wrapper whose Reset, Set and Wait turn the base class's bool results into 1 or 0.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() : base() {}
    public new void Close() { base.Close(); }
    
    public new int Reset() { return base.Reset() ? 1 : 0; }
    public new int Set() { return base.Set() ? 1 : 0; }
    public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
}
/// <summary>
/// Mutex wrapper; WaitForMutex returns 1 when the base call returns true and 0 otherwise.
/// </summary>
public class __CMutex__ : CMutex
{
    public __CMutex__() : base() {}
    public new void Close() { base.Close(); }
    public new void ReleaseMutex() { base.ReleaseMutex(); }
    public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}

}

}
