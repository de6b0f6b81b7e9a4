/*
 * Drives one level control on an external device over a serial string. An analog level change and
 * the INC, DEC and POLL pushes each send a byte command on TOMIXER, and replies arriving on
 * FMMIXER are parsed back into a stored level. FunctionMain builds the command strings once from
 * the two parameters, and the handlers reuse them on every send. The level lives in the NVRAM
 * structure's NLVL field, which the analog handler, the receive handler and BUILDFB share; BUILDFB
 * copies it to FDRLVLFB. The level-set, INC and DEC commands are each followed by a delayed poll,
 * so the device reports the level that results.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_BRIVIZO
{
    public class UserModuleClass_BRIVIZO : Crestron.Logos.SplusObjects.SplusObject
    {
        /// <summary>
        /// Join indexes are numbered separately for each signal kind, so digital inputs, analog and
        /// serial inputs, and outputs each start again at 0.
        /// </summary>
        private const uint INC__DigitalInput__ = 0;
        private const uint DEC__DigitalInput__ = 1;
        private const uint POLL__DigitalInput__ = 2;
        private const uint FDRLVL__AnalogSerialInput__ = 0;
        private const uint FMMIXER__AnalogSerialInput__ = 1;
        private const uint FDRLVLFB__AnalogSerialOutput__ = 0;
        private const uint TOMIXER__AnalogSerialOutput__ = 1;
        private const uint CONTROLTYPE__Parameter__ = 10;
        private const uint CONTROLCHNL__Parameter__ = 11;
        
        private Crestron.Logos.SplusObjects.DigitalInput INC;
        private Crestron.Logos.SplusObjects.DigitalInput DEC;
        private Crestron.Logos.SplusObjects.DigitalInput POLL;
        private Crestron.Logos.SplusObjects.AnalogInput FDRLVL;
        private Crestron.Logos.SplusObjects.BufferInput FMMIXER;
        private Crestron.Logos.SplusObjects.AnalogOutput FDRLVLFB;
        private Crestron.Logos.SplusObjects.StringOutput TOMIXER;
        private Crestron.Logos.SplusObjects.UShortParameter CONTROLTYPE;
        private Crestron.Logos.SplusObjects.UShortParameter CONTROLCHNL;
        /// <summary>
        /// These are single-character strings derived from the parameters in FunctionMain; the
        /// commands below are formatted from them once, not on each send.
        /// </summary>
        private CrestronString CTYPE;
        private CrestronString CCTRLCHNL;
        /// <summary>
        /// The handlers use entries 1 to 3: entry 1 is the level-set prefix that gets the level
        /// byte appended, entry 2 is sent on INC and entry 3 on DEC.
        /// </summary>
        private CrestronString[] CCMD;
        /// <summary>
        /// The receive handler searches incoming data for this header; the byte right after it
        /// carries the level.
        /// </summary>
        private CrestronString CRXCMD;
        private CrestronString CCMDSYSEXHDR;
        private CrestronString CPOLLTYPE;
        /// <summary>
        /// The poll command is sent by POLL and by each of the three delayed waits.
        /// </summary>
        private CrestronString CPOLLCMD;
        /// <summary>
        /// These delegates are created in LogosSplusInitialize and passed to CreateWait for the
        /// delayed polls.
        /// </summary>
        private WaitFunction __SPLS_TMPVAR__WAITLABEL_9___Callback;
        private WaitFunction __SPLS_TMPVAR__WAITLABEL_10___Callback;
        private WaitFunction __SPLS_TMPVAR__WAITLABEL_11___Callback;
        
        /// <summary>
        /// It is static, so a single lock is shared by every instance of this class.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
         /// <summary>
         /// Wraps CEvent so that Reset, Set and Wait return 1 or 0 instead of bool.
         /// </summary>
         public class __CEvent__ : CEvent
        {
            public __CEvent__() {}
            public new void Close() { base.Close(); }
            public new int Reset() { if ( base.Reset() ) return 1; return 0; }
            public new int Set() { if ( base.Set() ) return 1; return 0; }
            public new int Wait( int timeOutInMs ) { if ( base.Wait( timeOutInMs ) ) return 1; return 0; }
        }
         /// <summary>
         /// Wraps CMutex so that WaitForMutex returns 1 or 0 instead of bool.
         /// </summary>
         public class __CMutex__ : CMutex
        {
            public __CMutex__() {}
             public new void Close() { base.Close(); }
             public new void ReleaseMutex() { base.ReleaseMutex(); }
             public new int WaitForMutex() { if ( base.WaitForMutex() ) return 1; return 0; }
        }
        public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
        /// <summary>
        /// Holds the last known level; LogosSplusInitialize registers it as the module's NVRAM
        /// block.
        /// </summary>
        [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            [Crestron.Logos.SplusObjects.SplusStructAttribute(0, false, true)]
            public ushort NLVL;
            
            
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
        }
        
        /// <summary>
        /// It stays null until LogosSplusInitialize runs, and both BUILDFB and the handlers
        /// dereference it.
        /// </summary>
        SplusNVRAM _SplusNVRAM = null;
        
        public UserModuleClass_BRIVIZO ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
        
        /// <summary>
        /// Republishes NLVL on the feedback output; it is called after every change to NLVL and
        /// once at startup, so FDRLVLFB tracks the stored level.
        /// </summary>
        private void BUILDFB ( SplusExecutionContext __context__ )
        {
            __context__.SourceCodeLine = 99;
            FDRLVLFB.Value = _SplusNVRAM.NLVL ; 
        }
        
        public override object FunctionMain (  object __obj__ )
        {
            try
            {
                SplusExecutionContext __context__ = SplusFunctionMainStartCode();
                
                __context__.SourceCodeLine = 157;
                // Parameter values are read just below, so they must be available before any
                // string is built.
                WaitForInitializationComplete ( ) ; 
                __context__.SourceCodeLine = 159;
                // The type is offset into a higher byte range: CONTROLTYPE 1 gives character code
                // 176, and CONTROLTYPE 3 gives 178.
                CTYPE  .UpdateValue ( Functions.Chr (  (176 + CONTROLTYPE.Value) - 1 )  ) ; 
                __context__.SourceCodeLine = 160;
                // The channel is made zero-based: CONTROLCHNL 1 becomes byte 0, and 16 becomes
                // byte 15.
                CCTRLCHNL . UpdateValue ( Functions.Chr (  CONTROLCHNL.Value - 1 )  ) ; 
                __context__.SourceCodeLine = 185;
                // The poll uses the type without the 176 offset, so CONTROLTYPE 1 gives byte 0
                // here.
                CPOLLTYPE . UpdateValue ( Functions.Chr (  CONTROLTYPE.Value - 1 )  ) ; 
                __context__.SourceCodeLine = 186;
                MakeString ( CCMDSYSEXHDR , "") ; 
                
                
                
                __context__.SourceCodeLine = 188;
                // CTYPE and CCTRLCHNL must already be set, because MakeString formats their
                // current contents. This entry is 8 characters, and the level byte appended later
                // makes the sent string 9. Entries 2 and 3 are 9 characters each, which matches
                // the 9-character capacity given in LogosSplusInitialize.
                MakeString ( CCMD[ 1 ] , "{0}c{1}{2}b\x17{3}\x06", CTYPE , CCTRLCHNL , CTYPE , CTYPE ) ; 
                __context__.SourceCodeLine = 189;
                MakeString ( CCMD[ 2 ] , "{0}c{1}{2}b {3}\x06\x7F", CTYPE , CCTRLCHNL , CTYPE , CTYPE ) ; 
                __context__.SourceCodeLine = 190;
                MakeString ( CCMD[ 3 ] , "{0}c{1}{2}b {3}\x06?", CTYPE , CCTRLCHNL , CTYPE , CTYPE ) ; 
                
                
                __context__.SourceCodeLine = 192;
                // It is built from CPOLLTYPE and CCTRLCHNL, so it has to come after both are set.
                MakeString ( CPOLLCMD , "{0}{1}\x01\x0B\x17{2}÷", CCMDSYSEXHDR , CPOLLTYPE , CCTRLCHNL ) ; 
                
                __context__.SourceCodeLine = 195;
                // The result is six characters (type, 'c', channel, 'b' and two fixed bytes),
                // exactly the capacity of CRXCMD; the receive handler matches the whole string.
                MakeString ( CRXCMD , "{0}c{1}b\x17\x06", CTYPE , CCTRLCHNL ) ; 
                
                
                __context__.SourceCodeLine = 198;
                // Publishes the level held in NVRAM at startup, before any reply has arrived.
                BUILDFB ( __context__ ) ; 
                
            }
            
            catch (Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            return __obj__;
            }
            
        
        /// <summary>
        /// Sends an absolute level to the device and schedules a confirming poll.
        /// </summary>
        private object FDRLVL_OnChange_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eventArgs__ = (SignalEventArgs) __EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__eventArgs__);
                __context__.SourceCodeLine = 105;
                // This drops every pending delayed poll, including those from INC and DEC, so a
                // burst of level changes produces only one poll, 2 s after the last change.
                CancelAllWait () ; 
                __context__.SourceCodeLine = 106;
                // The level is stored first, because both the command byte and the feedback below
                // read NLVL.
                _SplusNVRAM.NLVL = FDRLVL  .UshortValue ; 
                __context__.SourceCodeLine = 107;
                // For example, a level of 100 sends entry 1 followed by the single character with
                // code 100.
                MakeString ( TOMIXER , "{0}{1}", CCMD [ 1 ] , Functions.Chr (  _SplusNVRAM.NLVL )) ; 
                __context__.SourceCodeLine = 108;
                BUILDFB ( __context__ ) ; 
                __context__.SourceCodeLine = 109;
                // Wait times are in hundredths of a second, so 200 means 2 s.
                CreateWait ( "__SPLS_TMPVAR__WAITLABEL_9__" , 200 , __SPLS_TMPVAR__WAITLABEL_9___Callback ) ;
                }
                catch(Exception e) { ObjectCatchHandler(e); }
                finally { ObjectFinallyHandler( __eventArgs__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Sends the poll when the 2 s wait after a level change expires.
    /// </summary>
    public void __SPLS_TMPVAR__WAITLABEL_9___CallbackFn( object stateInfo )
    {
    
            Wait __LocalWait__ = (Wait)stateInfo;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            // Takes this wait off the pending list before it sends, so a later CancelAllWait no
            // longer tracks it.
            __LocalWait__.RemoveFromList();
            
            __context__.SourceCodeLine = 110;
            MakeString ( TOMIXER , "{0}", CPOLLCMD ) ;
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        
    }
    
/// <summary>
/// Sends the INC command. NLVL is not changed here; the new level arrives only through the reply to
/// the poll that follows.
/// </summary>
private object INC_OnPush_1 ( Object __EventInfo__ )


    { 
    SignalEventArgs __eventArgs__ = (SignalEventArgs) __EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__eventArgs__);
        
        __context__.SourceCodeLine = 115;
        MakeString ( TOMIXER , "{0}", CCMD [ 2 ] ) ; 
        __context__.SourceCodeLine = 116;
        // Waits 5 hundredths of a second (50 ms) before polling, so the device can apply the step
        // first.
        CreateWait ( "__SPLS_TMPVAR__WAITLABEL_10__" , 5 , __SPLS_TMPVAR__WAITLABEL_10___Callback ) ;
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __eventArgs__ ); }
    return this;
    
}

/// <summary>
/// Sends the poll 50 ms after an INC push.
/// </summary>
public void __SPLS_TMPVAR__WAITLABEL_10___CallbackFn( object stateInfo )
{

        Wait __LocalWait__ = (Wait)stateInfo;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        __LocalWait__.RemoveFromList();
        
        __context__.SourceCodeLine = 117;
        MakeString ( TOMIXER , "{0}", CPOLLCMD ) ;
    
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
    
}


/// <summary>
/// Mirrors INC with entry 3; again, NLVL changes only when the poll reply comes back.
/// </summary>
private object DEC_OnPush_2 ( Object __EventInfo__ )
{ 
    SignalEventArgs __eventArgs__ = (SignalEventArgs) __EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__eventArgs__);
        
        __context__.SourceCodeLine = 122;
        MakeString ( TOMIXER , "{0}", CCMD [ 3 ] ) ; 
        __context__.SourceCodeLine = 123;
        CreateWait ( "__SPLS_TMPVAR__WAITLABEL_11__" , 5 , __SPLS_TMPVAR__WAITLABEL_11___Callback ) ;
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __eventArgs__ ); }
    return this;
    
}

/// <summary>
/// Sends the poll 50 ms after a DEC push.
/// </summary>
public void __SPLS_TMPVAR__WAITLABEL_11___CallbackFn( object stateInfo )
{

        Wait __LocalWait__ = (Wait)stateInfo;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        __LocalWait__.RemoveFromList();
        
        __context__.SourceCodeLine = 124;
        MakeString ( TOMIXER , "{0}", CPOLLCMD ) ;
    
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
    
}


/// <summary>
/// Requests the current level on demand; the reply is handled by the FMMIXER handler.
/// </summary>
private object POLL_OnPush_3 ( Object __EventInfo__ )

    { 
    SignalEventArgs __eventArgs__ = (SignalEventArgs) __EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__eventArgs__);
        
        __context__.SourceCodeLine = 129;
        MakeString ( TOMIXER , "{0}", CPOLLCMD ) ;
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __eventArgs__ ); }
    return this;
    
}


/// <summary>
/// Parses a level reply from the device into NLVL and the feedback output.
/// </summary>
private object FMMIXER_OnChange_4 ( Object __EventInfo__ )
 // RECEIVE FEEDBACK FROM DSR
    { 
    SignalEventArgs __eventArgs__ = (SignalEventArgs) __EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__eventArgs__);
        ////////////////////////
        // FEEDBACK
        //////////////////////
        __context__.SourceCodeLine = 137;
        // Both branches clear the buffer, so the loop body runs at most once per event, and any
        // bytes beyond the first reply are discarded.
        while ( Functions.TestForTrue  ( ( Functions.Length( FMMIXER ))  ) ) 
            {
            __context__.SourceCodeLine = 139;
            // Find returns a nonzero position when the header occurs anywhere in the buffered
            // data.
            if ( Functions.TestForTrue  ( ( Functions.Find( CRXCMD , FMMIXER ))  ) ) 
                { 
                __context__.SourceCodeLine = 141;
                // Remove deletes everything up to and including the header, which leaves the level
                // at position 1. For example, stray bytes, then the header, then byte 0x40 leave
                // 0x40 first, and NLVL becomes 64.
                Functions.Remove ( CRXCMD , FMMIXER ) ; 
                __context__.SourceCodeLine = 143;
                _SplusNVRAM.NLVL = (ushort) ( Byte( FMMIXER , 1 ) ) ; 
                __context__.SourceCodeLine = 144;
                BUILDFB ( __context__ ) ; 
                __context__.SourceCodeLine = 145;
                Functions.ClearBuffer ( FMMIXER ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 149;
                // Data without the header cannot be parsed, so it is thrown away rather than kept
                // for the next event.
                Functions.ClearBuffer ( FMMIXER ) ; 
                
				}
            
            __context__.SourceCodeLine = 137;
            } 
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __eventArgs__ ); }
    return this;
    
}

/// <summary>
/// Allocates the strings, signals and wait delegates and then attaches the handlers; the handlers
/// read these objects, so allocation has to come first.
/// </summary>
public override void LogosSplusInitialize()
{
    SocketInfo __socketinfo__ = new SocketInfo( 1, this );
    InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
    // It must exist before FunctionMain calls BUILDFB and before any handler writes NLVL.
    _SplusNVRAM = new SplusNVRAM( this );
    
    CTYPE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
    CCTRLCHNL  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
    CRXCMD  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 6, this );
    CCMDSYSEXHDR  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 8, this );
    CPOLLTYPE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
    CPOLLCMD  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 14, this );
    // Four slots are allocated, and the handlers use entries 1 to 3.
    CCMD  = new CrestronString[ 4 ];
    for( uint i = 0; i < 4; i++ )
        CCMD [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 9, this );
        
        INC = new Crestron.Logos.SplusObjects.DigitalInput( INC__DigitalInput__, this );
        m_DigitalInputList.Add( INC__DigitalInput__, INC );
        
        DEC = new Crestron.Logos.SplusObjects.DigitalInput( DEC__DigitalInput__, this );
        m_DigitalInputList.Add( DEC__DigitalInput__, DEC );
        
        POLL = new Crestron.Logos.SplusObjects.DigitalInput( POLL__DigitalInput__, this );
        m_DigitalInputList.Add( POLL__DigitalInput__, POLL );
        
        FDRLVL = new Crestron.Logos.SplusObjects.AnalogInput( FDRLVL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( FDRLVL__AnalogSerialInput__, FDRLVL );
        
        // Incoming serial data accumulates here, up to 1024 characters, until the receive handler
        // clears it.
        FMMIXER = new Crestron.Logos.SplusObjects.BufferInput( FMMIXER__AnalogSerialInput__, 1024, this );
        m_StringInputList.Add( FMMIXER__AnalogSerialInput__, FMMIXER );
        
        FDRLVLFB = new Crestron.Logos.SplusObjects.AnalogOutput( FDRLVLFB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( FDRLVLFB__AnalogSerialOutput__, FDRLVLFB );
        
        TOMIXER = new Crestron.Logos.SplusObjects.StringOutput( TOMIXER__AnalogSerialOutput__, this );
        m_StringOutputList.Add( TOMIXER__AnalogSerialOutput__, TOMIXER );
        
        CONTROLTYPE = new Crestron.Logos.SplusObjects.UShortParameter( CONTROLTYPE__Parameter__, this );
        m_ParameterList.Add( CONTROLTYPE__Parameter__, CONTROLTYPE );
        
        CONTROLCHNL = new Crestron.Logos.SplusObjects.UShortParameter( CONTROLCHNL__Parameter__, this );
        m_ParameterList.Add( CONTROLCHNL__Parameter__, CONTROLCHNL );
        
        
        // The delegates are created before the handlers that pass them to CreateWait are attached.
        __SPLS_TMPVAR__WAITLABEL_9___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_9___CallbackFn );
        __SPLS_TMPVAR__WAITLABEL_10___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_10___CallbackFn );
        __SPLS_TMPVAR__WAITLABEL_11___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_11___CallbackFn );
        
        FDRLVL.OnAnalogChange.Add( new InputChangeHandlerWrapper( FDRLVL_OnChange_0, false ) );
            
        INC.OnDigitalPush.Add( new InputChangeHandlerWrapper( INC_OnPush_1, false ) );
            
        DEC.OnDigitalPush.Add( new InputChangeHandlerWrapper( DEC_OnPush_2, false ) );
            
        POLL.OnDigitalPush.Add( new InputChangeHandlerWrapper( POLL_OnPush_3, false ) );
            
        FMMIXER.OnSerialChange.Add( new InputChangeHandlerWrapper( FMMIXER_OnChange_4, true ) );
            
        // Builds the attribute list for the NVRAM structure before it is registered on the next
        // line.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        // Registers the structure as this module's NVRAM, which is where NLVL is stored.
        NVRAM = _SplusNVRAM;
    }
    
    /// <summary>
    /// Left empty; all setup happens in LogosSplusInitialize.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        
    }
    
    
    
    
    
}
}
