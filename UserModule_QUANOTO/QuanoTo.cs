/*
 * Keeps one fader level in step with a device reached through the TOMIXER serial output, and
 * mirrors that level on the FDRLVLFB analog output. FunctionMain builds the command strings and
 * the reply pattern CRXCMD once, from three parameters, and the input handlers then send them. A
 * change on FDRLVL stores the level in the NVRAM field NLVL, sends it, refreshes feedback and
 * schedules a poll. INC and DEC send step commands, each followed shortly by a poll. Replies on
 * FMMIXER that contain CRXCMD overwrite NLVL, and BUILDFB is the only writer of FDRLVLFB, always
 * from NLVL.
 */
using System;
using System.Collections.Generic;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_QUANOTO
{
    /// <summary>
    /// Handlers use the strings built in FunctionMain, which in turn needs the objects that
    /// LogosSplusInitialize creates, so those two methods set up every piece of state the handlers
    /// read.
    /// </summary>
    public class UserModuleClass_QUANOTO : SplusObject
    {
        #region delegates
        #endregion

        #region events
        #endregion

        #region variables
        /// <summary>
        /// Index keys under which each digital input is registered in m_DigitalInputList.
        /// </summary>
        const uint INC__DigitalInput__ = 0;
        const uint DEC__DigitalInput__ = 1;
        const uint POLL__DigitalInput__ = 2;

        const uint FDRLVL__AnalogSerialInput__ = 0;
        const uint FMMIXER__AnalogSerialInput__ = 1;

        const uint FDRLVLFB__AnalogSerialOutput__ = 0;
        const uint TOMIXER__AnalogSerialOutput__ = 1;


        /// <summary>
        /// Parameter index keys. They are the keys the three UShortParameter objects are registered
        /// under in m_ParameterList.
        /// </summary>
        const uint IPTCONTROLTYPE__Parameter__ = 10;
        const uint IPTCONTROLCHNL__Parameter__ = 11;
        const uint OPTCONTROLCHNL__Parameter__ = 12;
        DigitalInput INC;
        DigitalInput DEC;
        DigitalInput POLL;
        AnalogInput FDRLVL;
        BufferInput FMMIXER;
        AnalogOutput FDRLVLFB;
        StringOutput TOMIXER;
        UShortParameter IPTCONTROLTYPE;
        UShortParameter IPTCONTROLCHNL;
        UShortParameter OPTCONTROLCHNL;
        /// <summary>
        /// Reply pattern with the same layout as CCMD[1]. FMMIXER_OnChange_4 reads the byte that
        /// follows it as the level.
        /// </summary>
        private CrestronString CRXCMD;
        /// <summary>
        /// Leading part shared by every command, assigned in FunctionMain before any command is
        /// built from it.
        /// </summary>
        private CrestronString CCMDSYSEXHDR;
        /// <summary>
        /// Poll request sent by POLL directly and by all three wait callbacks.
        /// </summary>
        private CrestronString CPOLLCMD;
        /// <summary>
        /// Index 1 comes from IPTCONTROLTYPE and index 2 is fixed in FunctionMain. Index 0 is never
        /// used.
        /// </summary>
        CrestronString[] CTYPE;
        /// <summary>
        /// Index 1 holds the input channel and index 2 the output channel, each stored as one
        /// character one lower than its parameter.
        /// </summary>
        CrestronString[] CCTRLCHNL;

        /// <summary>
        /// Index 1 is the set-level prefix, which still needs the level and the closing character.
        /// Indexes 2 and 3 are complete step commands. Index 0 is unused.
        /// </summary>
        CrestronString[] CCMD;
        /// <summary>
        /// Delegates for the three named waits. Each callback only sends CPOLLCMD.
        /// </summary>
        WaitFunction __SPLS_TMPVAR__WAITLABEL_0___Callback;
        WaitFunction __SPLS_TMPVAR__WAITLABEL_1___Callback;
        WaitFunction __SPLS_TMPVAR__WAITLABEL_2___Callback;
        #endregion

        #region constants
        #endregion 

        #region macros
        #endregion

        #region structures
        /// <summary>
        /// Nonvolatile structure registered through NVRAM in LogosSplusInitialize, so NLVL keeps
        /// its value across restarts.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
            /// <summary>
            /// Last known fader level. It is written by FDRLVL changes and by parsed replies, and
            /// read by BUILDFB and the set-level send.
            /// </summary>
            [ SplusStructAttribute(0, false, true) ]
            
                public ushort NLVL;
            
            
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) { }
            
        }
        
        public SplusNVRAM _SplusNVRAM = null;
        
        
        private static readonly CCriticalSection g_criticalSection = new CCriticalSection();
        #endregion


        /// <summary>
        /// Exposes the base event calls with 1/0 integer results in place of bool.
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
        /// Exposes the base mutex calls, with WaitForMutex returning 1 or 0.
        /// </summary>
        public class __CMutex__ : CMutex
        { 
            public __CMutex__() {}
            public void Close() { base.Close(); }
            public void ReleaseMutex() { base.ReleaseMutex(); }
            public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        }
        
        // Class Functions
        
        private void BUILDFB ( SplusExecutionContext __context__ )
        {
            
            // Republishes the stored level, so feedback follows every change to NLVL, including
            // the one restored at startup.
            __context__.SourceCodeLine = 108;
            FDRLVLFB  .Value = _SplusNVRAM.NLVL;
            
        }
        
        /// <summary>
        /// Sends an absolute level. For example, an input of 100 stores NLVL=100 and sends CCMD[1],
        /// then character 100, then the closing character. It sets feedback to 100 and polls two
        /// seconds later.
        /// </summary>
        object FDRLVL_OnChange_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                
                __context__.SourceCodeLine = 114;
                // Cancels every pending wait, including polls queued by INC or DEC. A burst of
                // level changes therefore yields one poll, 200 after the last change.
                CancelAllWait ( ) ; 
                __context__.SourceCodeLine = 115;
                // The level is stored before the send, and both the sent byte and the feedback
                // come from NLVL.
                _SplusNVRAM.NLVL = FDRLVL  .UshortValue ; 
                __context__.SourceCodeLine = 116;
                MakeString ( TOMIXER , "{0}{1}÷" , CCMD [ 1 ] , Functions.Chr(  _SplusNVRAM.NLVL ) ) ; 
                __context__.SourceCodeLine = 117;
                BUILDFB (  __context__  ) ; 
                __context__.SourceCodeLine = 118;
                // A wait time of 200 hundredths of a second is two seconds. Only this callback
                // sends the follow-up poll.
                CreateWait ( "__SPLS_TMPVAR__WAITLABEL_0__" , 200 , __SPLS_TMPVAR__WAITLABEL_0___Callback ) ;
                
            }
            catch(Exception __splus_exception__)
            {
                ObjectCatchHandler(__splus_exception__);
            }
            finally
            {
                ObjectFinallyHandler( __args__ );
            }
            return this;
            
        }
        
    /// <summary>
    /// Runs once the FDRLVL wait expires. It takes itself off the wait list and then asks the
    /// device for the current level.
    /// </summary>
    public void __SPLS_TMPVAR__WAITLABEL_0___CallbackFn( object stateInfo )
    {
    
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
                __context__.SourceCodeLine = 119;
                MakeString ( TOMIXER , "{0}" , CPOLLCMD ) ; 
        }
        catch(Exception __splus_exception__)
        {
            ObjectCatchHandler(__splus_exception__);
        }
        finally
        {
            ObjectFinallyHandler( );
        }
        
    }
    
    /// <summary>
    /// Sends the complete step command CCMD[2], then polls 50 ms later so the reply can refresh
    /// NLVL. No local level change is made here.
    /// </summary>
    object INC_OnPush_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
            
            __context__.SourceCodeLine = 124;
            MakeString ( TOMIXER , "{0}" , CCMD [ 2 ] ) ; 
            __context__.SourceCodeLine = 125;
            // A later FDRLVL change cancels this wait through CancelAllWait.
            CreateWait ( "__SPLS_TMPVAR__WAITLABEL_1__" , 5 , __SPLS_TMPVAR__WAITLABEL_1___Callback ) ;
            
        }
        catch(Exception __splus_exception__)
        {
            ObjectCatchHandler(__splus_exception__);
        }
        finally
        {
            ObjectFinallyHandler( __args__ );
        }
        return this;
        
    }
    
    /// <summary>
    /// Follow-up poll after an INC push.
    /// </summary>
    public void __SPLS_TMPVAR__WAITLABEL_1___CallbackFn( object stateInfo )
    {
    
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
                __context__.SourceCodeLine = 126;
                MakeString ( TOMIXER , "{0}" , CPOLLCMD ) ; 
        }
        catch(Exception __splus_exception__)
        {
            ObjectCatchHandler(__splus_exception__);
        }
        finally
        {
            ObjectFinallyHandler( );
        }
        
    }
    
    /// <summary>
    /// Same pattern as INC, with the other step command CCMD[3].
    /// </summary>
    object DEC_OnPush_2 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
            
            __context__.SourceCodeLine = 130;
            MakeString ( TOMIXER , "{0}" , CCMD [ 3 ] ) ; 
            __context__.SourceCodeLine = 131;
            CreateWait ( "__SPLS_TMPVAR__WAITLABEL_2__" , 5 , __SPLS_TMPVAR__WAITLABEL_2___Callback ) ;
            
        }
        catch(Exception __splus_exception__)
        {
            ObjectCatchHandler(__splus_exception__);
        }
        finally
        {
            ObjectFinallyHandler( __args__ );
        }
        return this;
        
    }
    
    /// <summary>
    /// Follow-up poll after a DEC push.
    /// </summary>
    public void __SPLS_TMPVAR__WAITLABEL_2___CallbackFn( object stateInfo )
    {
    
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
                __context__.SourceCodeLine = 132;
                MakeString ( TOMIXER , "{0}" , CPOLLCMD ) ; 
        }
        catch(Exception __splus_exception__)
        {
            ObjectCatchHandler(__splus_exception__);
        }
        finally
        {
            ObjectFinallyHandler( );
        }
        
    }
    
    /// <summary>
    /// Sends a poll on demand, without a wait. The reply is handled by FMMIXER_OnChange_4.
    /// </summary>
    object POLL_OnPush_3 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
            
            __context__.SourceCodeLine = 137;
            MakeString ( TOMIXER , "{0}" , CPOLLCMD ) ; 
            
        }
        catch(Exception __splus_exception__)
        {
            ObjectCatchHandler(__splus_exception__);
        }
        finally
        {
            ObjectFinallyHandler( __args__ );
        }
        return this;
        
    }
    
    /// <summary>
    /// Parses level replies. A match updates NLVL and feedback, and every pass ends by clearing the
    /// buffer. Data that does not hold the whole CRXCMD pattern is discarded, not kept for the next
    /// change.
    /// </summary>
    object FMMIXER_OnChange_4 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __args__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
            
            __context__.SourceCodeLine = 145;
            // Length is nonzero while data is waiting. Since each branch clears the buffer,
            // another pass happens only if new data arrives meanwhile.
            while ( Functions.TestForTrue  ( ( Functions.Length( FMMIXER ))  ) ) 
                { 
                __context__.SourceCodeLine = 147;
                // Find returns the 1-based match position, or 0 when CRXCMD is absent.
                if ( Functions.TestForTrue  ( ( Functions.Find( CRXCMD , FMMIXER ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 149;
                    // Remove drops everything up to and including the match, so the level byte
                    // becomes the first character.
                    Functions.Remove (  CRXCMD , FMMIXER ) ; 
                    __context__.SourceCodeLine = 151;
                    // Byte is 1-based. For example, a buffer of junk, then CRXCMD, then character
                    // 64 and more bytes yields NLVL=64.
                    _SplusNVRAM.NLVL = (ushort) ( Byte( FMMIXER , 1 ) ) ; 
                    __context__.SourceCodeLine = 152;
                    BUILDFB (  __context__  ) ; 
                    __context__.SourceCodeLine = 153;
                    // Bytes after the level, such as the closing character, are dropped.
                    Functions.ClearBuffer ( FMMIXER ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 157;
                    // No match, so the whole buffer is thrown away.
                    Functions.ClearBuffer ( FMMIXER ) ; 
                    } 
                
                __context__.SourceCodeLine = 145;
                } 
            
            
            
            
        }
        catch(Exception __splus_exception__)
        {
            ObjectCatchHandler(__splus_exception__);
        }
        finally
        {
            ObjectFinallyHandler( __args__ );
        }
        return this;
        
    }
    
    /// <summary>
    /// Builds every command and the reply pattern from the parameters, then shows the saved level.
    /// All the strings are fixed after this runs.
    /// </summary>
    public override object FunctionMain (  object __obj__ ) 
        { 
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            
            __context__.SourceCodeLine = 165;
            // Parameter values are read only after the platform reports that initialization has
            // finished.
            WaitForInitializationComplete ( ) ; 
            __context__.SourceCodeLine = 167;
            // Values other than 1 or 2 leave CTYPE[1] at its initial value.
            switch ( IPTCONTROLTYPE  .Value ) 
            
                { 
                case ( 1 ) : 
                    { 
                    __context__.SourceCodeLine = 171;
                    CTYPE [ 1]  .UpdateValue ( "\u0000"  ) ; 
                    __context__.SourceCodeLine = 172;
                    break ; 
                    } 
                case ( 2 ) : 
                    { 
                    __context__.SourceCodeLine = 176;
                    CTYPE [ 1]  .UpdateValue ( "\u0001"  ) ; 
                    __context__.SourceCodeLine = 177;
                    break ; 
                    } 
                } 
            
            __context__.SourceCodeLine = 180;
            // The second type byte is the same for every IPTCONTROLTYPE value.
            CTYPE [ 2]  .UpdateValue ( "\u0001"  ) ; 
            __context__.SourceCodeLine = 182;
            // Converts the 1-based parameter to one character. For example, channel 3 becomes
            // character code 2.
            CCTRLCHNL [ 1]  .UpdateValue ( Functions.Chr (  IPTCONTROLCHNL  .Value - 1 )  ) ; 
            __context__.SourceCodeLine = 183;
            CCTRLCHNL [ 2]  .UpdateValue ( Functions.Chr (  OPTCONTROLCHNL  .Value - 1 )  ) ; 
            __context__.SourceCodeLine = 189;
            // The header must be assigned before the MakeString calls below, which all start with
            // it.
            CCMDSYSEXHDR  .UpdateValue ( ""  ) ; 
            
            
            
            __context__.SourceCodeLine = 192;
            // There is no closing character here, because FDRLVL_OnChange_0 appends the level byte
            // and the closing character.
            MakeString ( CCMD [ 1 ] , "{0}{1}\u0002{2}{3}{4}" , CCMDSYSEXHDR , CTYPE [ 1 ] , CCTRLCHNL [ 1 ] , CTYPE [ 2 ] , CCTRLCHNL [ 2 ] ) ; 
            __context__.SourceCodeLine = 193;
            // The step commands differ only in the character before the closing character.
            MakeString ( CCMD [ 2 ] , "{0}{1}\u0004{2}{3}{4}\u007f÷" , CCMDSYSEXHDR , CTYPE [ 1 ] , CCTRLCHNL [ 1 ] , CTYPE [ 2 ] , CCTRLCHNL [ 2 ] ) ; 
            __context__.SourceCodeLine = 194;
            MakeString ( CCMD [ 3 ] , "{0}{1}\u0004{2}{3}{4}?÷" , CCMDSYSEXHDR , CTYPE [ 1 ] , CCTRLCHNL [ 1 ] , CTYPE [ 2 ] , CCTRLCHNL [ 2 ] ) ; 
            __context__.SourceCodeLine = 195;
            MakeString ( CPOLLCMD , "{0}{1}\u0001\u000f\u0002{2}{3}{4}÷" , CCMDSYSEXHDR , CTYPE [ 1 ] , CCTRLCHNL [ 1 ] , CTYPE [ 2 ] , CCTRLCHNL [ 2 ] ) ; 
            __context__.SourceCodeLine = 198;
            // Uses the same format as CCMD[1], so a reply that echoes the set-level prefix is
            // found by Find.
            MakeString ( CRXCMD , "{0}{1}\u0002{2}{3}{4}" , CCMDSYSEXHDR , CTYPE [ 1 ] , CCTRLCHNL [ 1 ] , CTYPE [ 2 ] , CCTRLCHNL [ 2 ] ) ; 
            __context__.SourceCodeLine = 200;
            // Shows the level restored from NVRAM without waiting for a reply.
            BUILDFB (  __context__  ) ; 
            
            
        }
        catch(Exception __splus_exception__)
        {
            ObjectCatchHandler(__splus_exception__);
        }
        finally
        {
            ObjectFinallyHandler();
            }
            
        return __obj__;
        }
        
    /// <summary>
    /// Creates the strings, I/O objects and wait delegates, registers the I/O under its index keys,
    /// then attaches handlers and NVRAM.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        // The second argument is the maximum string length. The 20-character strings hold the
        // assembled commands, and the 2-character ones hold single bytes.
        CRXCMD  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 20, this );
        CCMDSYSEXHDR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 8, this );
        CPOLLCMD  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 20, this );
        // Three entries are created so that the 1-based indexes 1 and 2 exist. CCMD gets four for
        // indexes 1 to 3.
        CTYPE  = new CrestronString[ 3 ];
        for( uint i = 0; i < 3; i++ )
            CTYPE [i] = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2, this );
        CCTRLCHNL  = new CrestronString[ 3 ];
        for( uint i = 0; i < 3; i++ )
            CCTRLCHNL [i] = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2, this );
        CCMD  = new CrestronString[ 4 ];
        for( uint i = 0; i < 4; i++ )
            CCMD [i] = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 20, this );
        
        INC = new DigitalInput( INC__DigitalInput__, this );
        m_DigitalInputList.Add( INC__DigitalInput__, INC );
        
        DEC = new DigitalInput( DEC__DigitalInput__, this );
        m_DigitalInputList.Add( DEC__DigitalInput__, DEC );
        
        POLL = new DigitalInput( POLL__DigitalInput__, this );
        m_DigitalInputList.Add( POLL__DigitalInput__, POLL );
        
        FDRLVL = new AnalogInput( FDRLVL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( FDRLVL__AnalogSerialInput__, FDRLVL );
        
        FDRLVLFB = new AnalogOutput( FDRLVLFB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( FDRLVLFB__AnalogSerialOutput__, FDRLVLFB );
        
        TOMIXER = new StringOutput( TOMIXER__AnalogSerialOutput__, this );
        m_StringOutputList.Add( TOMIXER__AnalogSerialOutput__, TOMIXER );
        
        // Incoming replies are held in a 1024-byte buffer until FMMIXER_OnChange_4 clears it.
        FMMIXER = new BufferInput( FMMIXER__AnalogSerialInput__, 1024, this );
        m_StringInputList.Add( FMMIXER__AnalogSerialInput__, FMMIXER );
        
        IPTCONTROLTYPE = new UShortParameter( IPTCONTROLTYPE__Parameter__, this );
        m_ParameterList.Add( IPTCONTROLTYPE__Parameter__, IPTCONTROLTYPE );
        
        IPTCONTROLCHNL = new UShortParameter( IPTCONTROLCHNL__Parameter__, this );
        m_ParameterList.Add( IPTCONTROLCHNL__Parameter__, IPTCONTROLCHNL );
        
        OPTCONTROLCHNL = new UShortParameter( OPTCONTROLCHNL__Parameter__, this );
        m_ParameterList.Add( OPTCONTROLCHNL__Parameter__, OPTCONTROLCHNL );
        
        // The wait delegates exist before any handler that passes them to CreateWait is attached.
        __SPLS_TMPVAR__WAITLABEL_0___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_0___CallbackFn );
        __SPLS_TMPVAR__WAITLABEL_1___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_1___CallbackFn );
        __SPLS_TMPVAR__WAITLABEL_2___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_2___CallbackFn );
        
        
        // Attaches each handler to its input event. FDRLVL reacts to analog changes, the three
        // digital inputs to pushes, and FMMIXER to serial changes.
        FDRLVL.OnAnalogChange.Add( new InputChangeHandlerWrapper( FDRLVL_OnChange_0, false ) );
        INC.OnDigitalPush.Add( new InputChangeHandlerWrapper( INC_OnPush_1, false ) );
        DEC.OnDigitalPush.Add( new InputChangeHandlerWrapper( DEC_OnPush_2, false ) );
        POLL.OnDigitalPush.Add( new InputChangeHandlerWrapper( POLL_OnPush_3, false ) );
        FMMIXER.OnSerialChange.Add( new InputChangeHandlerWrapper( FMMIXER_OnChange_4, true ) );
        
        // NVRAM is registered last, after _SplusNVRAM and its attributes are ready.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
    }
    
    /// <summary>
    /// Passes the instance name, reference ID and string encoding to the base class. All setup
    /// happens in LogosSplusInitialize.
    /// </summary>
    public UserModuleClass_QUANOTO ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise.
    /// </summary>
    public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
    
    
}

}
