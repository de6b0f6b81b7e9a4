/*
 * Drives preset recall on an external mixer over a serial string link and reports which preset is
 * active. A preset number from 1 to 500 arrives on PRESET and is sent when TAKE is pushed, or on
 * any PRESET change while TAKE is held high. BUILDPRESET splits the number into one of four groups
 * of 128 and sends a four-character group header plus one index character on TOMIXER. Replies
 * collected in the FMMIXER buffer are searched for the same headers, and the character after a
 * header is turned back into a preset number. The send path and the reply path both write PRESETFB
 * and pulse PRESETRECALLED.
 */
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;
using Crestron.SimplSharp;
using System;
using Amib.Threading.Internal;

namespace UserModule_WELRAFEN_PRESET_CONTROL_AHM64_R0_0
{
    /// <summary>
    /// Signals are created and bound to handlers in LogosSplusInitialize; each handler opens its
    /// execution context with SplusThreadStartCode and ends in ObjectFinallyHandler, including when
    /// ObjectCatchHandler has taken an exception.
    /// </summary>
    public class UserModuleClass_WELRAFEN_PRESET_CONTROL_AHM64_R0_0 : SplusObject
    {
        /* NVRAM variables */
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        { public SplusNVRAM( SplusObject __caller__ ) : base( __caller__  ) {  }
        };

        /* Critical Section */
        static Crestron.SimplSharp.CCriticalSection g_criticalSection = new Crestron.SimplSharp.CCriticalSection( );
        /// <summary>
        /// Wraps the platform event so results come back as 1 for true and 0 for false, the integer
        /// truth values the S+ helpers test.
        /// </summary>
        public class __CEvent__ : Crestron.SimplSharp.CEvent
        {
            public __CEvent__() : base() {}
            public void Close() { base.Close(); }
            public int Reset() { return base.Reset() ? 1 : 0; }
            public int Set() { return base.Set() ? 1 : 0; }
            public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
        }
        /// <summary>
        /// Same 1-or-0 conversion for the mutex wait result.
        /// </summary>
        public class __CMutex__ : Crestron.SimplSharp.CMutex
        {
            public __CMutex__() : base() {}
            public void Close() { base.Close(); }
            public void ReleaseMutex() { base.ReleaseMutex(); }
            public int WaitForMutex()
            { 
                return base.WaitForMutex() ? 1 : 0;
            }
        }
        public int IsNull( object obj )
        { return (obj == null) ? 1 : 0; }

        /// <summary>
        /// Shared by both input handlers; turns a preset number into one mixer command and updates
        /// feedback in the same call.
        /// </summary>
        private void BUILDPRESET (  SplusExecutionContext __context__, ushort NPRESET )
        {
            
            __context__.SourceCodeLine = 78;
            // Numbers outside 1 to 500, including 0, send nothing and leave PRESETFB and
            // PRESETRECALLED untouched.
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( NPRESET >= 1 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( NPRESET <= 500 ) ) )  ) ) 
                { 
                __context__.SourceCodeLine = 81;
                if ( Functions.TestForTrue  ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( NPRESET > 0 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( NPRESET < 129 ) ) )  ) ) 
                    { 
                    __context__.SourceCodeLine = 82;
                    // First group, presets 1 to 128: the index character is the preset minus 1, so
                    // preset 1 sends Chr(0) and preset 128 sends Chr(127).
                    MakeString ( TOMIXER , "°\x00\x00À{0}", Functions.Chr( (NPRESET - 1)) ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 83;
                    if ( Functions.TestForTrue  ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( NPRESET > 128 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( NPRESET < 257 ) ) )  ) ) 
                        { 
                        __context__.SourceCodeLine = 84;
                        // Second group: preset 200 gives 200 - 129 = 71, sent after the header
                        // whose third character is 1.
                        MakeString ( TOMIXER , "°\x00\x01À{0}", Functions.Chr( (NPRESET - 129)) ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 85;
                        if ( Functions.TestForTrue  ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( NPRESET > 256 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( NPRESET < 385 ) ) )  ) ) 
                            { 
                            __context__.SourceCodeLine = 86;
                            // Third group: presets 257 to 384 map to index characters 0 to 127.
                            MakeString ( TOMIXER , "°\x00\x02À{0}", Functions.Chr( (NPRESET - 257)) ) ; 
                            } 
                        
                        else 
                            {
                            __context__.SourceCodeLine = 87;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( NPRESET > 384 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( NPRESET < 501 ) ) )  ) ) 
                                { 
                                __context__.SourceCodeLine = 88;
                                // Fourth group stops at 500, so its highest index character is 500
                                // - 385 = 115.
                                MakeString ( TOMIXER , "°\x00\x03À{0}", Functions.Chr( (NPRESET - 385)) ) ; 
                                } 
                            
                            }
                        
                        }
                    
                    }
                
                __context__.SourceCodeLine = 89;
                // Feedback is set to the requested number at once, without waiting for the mixer;
                // a matching reply later sets the same value again through FMMIXER_OnChange_2.
                PRESETFB  .Value = NPRESET ; 
                __context__.SourceCodeLine = 90;
                Functions.Pulse ( 50, PRESETRECALLED ) ; 
                } 
            
            
            }
            
        /// <summary>
        /// Runs on every new PRESET value, but sends only while TAKE is high, so a held TAKE lets a
        /// changing preset value be sent as it changes.
        /// </summary>
        object PRESET_OnChange_0 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __args__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
                  
                __context__.SourceCodeLine = 100;
                if ( Functions.TestForTrue  ( ( TAKE  .Value)  ) ) 
                    { 
                    __context__.SourceCodeLine = 101;
                    BUILDPRESET (  __context__ , PRESET  .UshortValue ) ; 
                    } 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __args__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Sends whatever value PRESET holds at the moment TAKE goes high.
    /// </summary>
    object TAKE_OnPush_1 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __args__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
              
            __context__.SourceCodeLine = 106;
            BUILDPRESET (  __context__ , PRESET  .UshortValue ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __args__ ); }
        return this;
        
    }
    
/// <summary>
/// Parses mixer replies that build up in FMMIXER. The four group headers are tested in a fixed
/// order, first through fourth, so if the buffer holds complete replies for two groups, the earlier
/// group in that order is the one reported.
/// </summary>
object FMMIXER_OnChange_2 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __args__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__args__);
        // Index character read back from the reply, 0 to 255.
        ushort LREC = 0;
        
        
        __context__.SourceCodeLine = 120;
        // Find gives the 1-based start of the header or 0 if it is absent; Length must exceed that
        // position + 3 so a fifth character, the index, exists. Example: header at position 1 in a
        // 5-character buffer gives 5 > 4, and the index is read at position 5.
        if ( Functions.TestForTrue  ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.Find( "°\x00\x00À" , FMMIXER ) ) && Functions.TestForTrue ( Functions.BoolToInt ( Functions.Length( FMMIXER ) > (Functions.Find( "°\x00\x00À" , FMMIXER ) + 3) ) ) )  ) ) 
            {
            __context__.SourceCodeLine = 122;
            LREC = (ushort) ( Byte( FMMIXER , Functions.Find( "°\x00\x00À" , FMMIXER ) + 4 ) ) ; 
            __context__.SourceCodeLine = 123;
            // Reverses BUILDPRESET: index 0 reports preset 1, index 127 reports preset 128.
            PRESETFB  .Value = (ushort) ( (LREC + 1) ) ; 
            __context__.SourceCodeLine = 124;
            Functions.Pulse ( 50, PRESETRECALLED ) ; 
            __context__.SourceCodeLine = 125;
            // Emptying the buffer keeps the same reply from matching again on the next arrival;
            // any characters received after it are dropped as well.
            Functions.ClearBuffer ( FMMIXER ) ; 
            }
        
        else 
            {
            __context__.SourceCodeLine = 127;
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.Find( "°\x00\x01À" , FMMIXER ) ) && Functions.TestForTrue ( Functions.BoolToInt ( Functions.Length( FMMIXER ) > (Functions.Find( "°\x00\x01À" , FMMIXER ) + 3) ) ) )  ) ) 
                {
                __context__.SourceCodeLine = 129;
                LREC = (ushort) ( Byte( FMMIXER , Functions.Find( "°\x00\x01À" , FMMIXER ) + 4 ) ) ; 
                __context__.SourceCodeLine = 130;
                // Index 71 after the second header reports 71 + 129 = 200.
                PRESETFB  .Value = (ushort) ( (LREC + 129) ) ; 
                __context__.SourceCodeLine = 131;
                Functions.Pulse ( 50, PRESETRECALLED ) ; 
                __context__.SourceCodeLine = 132;
                Functions.ClearBuffer ( FMMIXER ) ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 134;
                if ( Functions.TestForTrue  ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.Find( "°\x00\x02À" , FMMIXER ) ) && Functions.TestForTrue ( Functions.BoolToInt ( Functions.Length( FMMIXER ) > (Functions.Find( "°\x00\x02À" , FMMIXER ) + 3) ) ) )  ) ) 
                    {
                    __context__.SourceCodeLine = 136;
                    LREC = (ushort) ( Byte( FMMIXER , Functions.Find( "°\x00\x02À" , FMMIXER ) + 4 ) ) ; 
                    __context__.SourceCodeLine = 137;
                    // Third group offset; index 0 reports 257.
                    PRESETFB  .Value = (ushort) ( (LREC + 257) ) ; 
                    __context__.SourceCodeLine = 138;
                    Functions.Pulse ( 50, PRESETRECALLED ) ; 
                    __context__.SourceCodeLine = 139;
                    Functions.ClearBuffer ( FMMIXER ) ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 141;
                    if ( Functions.TestForTrue  ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.Find( "°\x00\x03À" , FMMIXER ) ) && Functions.TestForTrue ( Functions.BoolToInt ( Functions.Length( FMMIXER ) > (Functions.Find( "°\x00\x03À" , FMMIXER ) + 3) ) ) )  ) ) 
                        {
                        __context__.SourceCodeLine = 143;
                        LREC = (ushort) ( Byte( FMMIXER , Functions.Find( "°\x00\x03À" , FMMIXER ) + 4 ) ) ; 
                        __context__.SourceCodeLine = 144;
                        // The fourth group adds 385; indexes above 115 produce values past 500,
                        // which the send path would never request.
                        PRESETFB  .Value = (ushort) ( (LREC + 385) ) ; 
                        __context__.SourceCodeLine = 145;
                        Functions.Pulse ( 50, PRESETRECALLED ) ; 
                        __context__.SourceCodeLine = 146;
                        Functions.ClearBuffer ( FMMIXER ) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 150;
                        // With no complete reply found, only the last four characters are kept.
                        // The buffer stays small, and a header that arrived without its index
                        // character is exactly what remains, so the next arrival can complete it.
                        FMMIXER  .UpdateValue ( Functions.Right ( FMMIXER , 4 )  ) ; 
                        }
                    
                    }
                
                }
            
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __args__ ); }
    return this;
    
}

/// <summary>
/// Each signal is built with its index constant and registered in the matching list under that
/// index before any handler is attached.
/// </summary>
public override void LogosSplusInitialize()
    {
    SocketInfo __socketinfo__ = new SocketInfo( 1, this );
    InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
    _SplusNVRAM = new SplusNVRAM( this );
    
    TAKE = new Crestron.Logos.SplusObjects.DigitalInput( TAKE__DigitalInput__, this );
    m_DigitalInputList.Add( TAKE__DigitalInput__, TAKE );
    
    PRESETRECALLED = new Crestron.Logos.SplusObjects.DigitalOutput( PRESETRECALLED__DigitalOutput__, this );
    m_DigitalOutputList.Add( PRESETRECALLED__DigitalOutput__, PRESETRECALLED );
    
    PRESET = new Crestron.Logos.SplusObjects.AnalogInput( PRESET__AnalogSerialInput__, this );
    m_AnalogInputList.Add( PRESET__AnalogSerialInput__, PRESET );
    
    PRESETFB = new Crestron.Logos.SplusObjects.AnalogOutput( PRESETFB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( PRESETFB__AnalogSerialOutput__, PRESETFB );
    
    TOMIXER = new Crestron.Logos.SplusObjects.StringOutput( TOMIXER__AnalogSerialOutput__, this );
    m_StringOutputList.Add( TOMIXER__AnalogSerialOutput__, TOMIXER );
    
    // The reply buffer holds up to 1024 characters between handler runs.
    FMMIXER = new Crestron.Logos.SplusObjects.BufferInput( FMMIXER__AnalogSerialInput__, 1024, this );
    m_StringInputList.Add( FMMIXER__AnalogSerialInput__, FMMIXER );
    
    
    // Handlers are added only after all signals exist, because they read TAKE and PRESET and write
    // PRESETFB, PRESETRECALLED and TOMIXER.
    PRESET.OnAnalogChange.Add( new InputChangeHandlerWrapper( PRESET_OnChange_0, false ) );
    TAKE.OnDigitalPush.Add( new InputChangeHandlerWrapper( TAKE_OnPush_1, false ) );
    FMMIXER.OnSerialChange.Add( new InputChangeHandlerWrapper( FMMIXER_OnChange_2, true ) );
    
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    public UserModuleClass_WELRAFEN_PRESET_CONTROL_AHM64_R0_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName , ReferenceID, nEncodingType )
    {
    }
    
    
    /// <summary>
    /// Each index is counted within its own signal kind, so PRESET and FMMIXER take 0 and 1 on the
    /// input side and PRESETFB and TOMIXER take 0 and 1 on the output side.
    /// </summary>
    private const uint TAKE__DigitalInput__ = 0;
    private const uint PRESET__AnalogSerialInput__ = 0;
    private const uint FMMIXER__AnalogSerialInput__ = 1;
    private const uint PRESETRECALLED__DigitalOutput__ = 0;
    private const uint PRESETFB__AnalogSerialOutput__ = 0;
    private const uint TOMIXER__AnalogSerialOutput__ = 1;
    
    Crestron.Logos.SplusObjects.DigitalInput TAKE;
    Crestron.Logos.SplusObjects.AnalogInput PRESET;
    Crestron.Logos.SplusObjects.BufferInput FMMIXER;
    Crestron.Logos.SplusObjects.DigitalOutput PRESETRECALLED;
    Crestron.Logos.SplusObjects.AnalogOutput PRESETFB;
    Crestron.Logos.SplusObjects.StringOutput TOMIXER;
    
    /// <summary>
    /// Set in LogosSplusInitialize and also exposed through NVRAM.
    /// </summary>
    private UserModuleClass_WELRAFEN_PRESET_CONTROL_AHM64_R0_0.SplusNVRAM _SplusNVRAM = null;
    
    
}

}
