/*
 * Holds engine settings filled from XML through the serialization attributes, grouped into nested
 * classes for overlays, console, video, audio, physics, debugging, game loop and fallback content.
 * Fields carry default values in their initializers. Its only runtime behavior is in OnInitialize,
 * which turns the StyleManager reference, a type name plus an archetype name, into a live world
 * object kept for the StyleManager property.
 */
using System;
using System.Xml.Serialization;
using Tomahawk.Runtime.Components;
using Microsoft.Xna.Framework.Graphics;
using Tomahawk.Runtime.Console;
using Tomahawk.Runtime.Logic.UI;

namespace Tomahawk.Runtime.Logic
{
    public class XEngineConfiguration: XObject
    {
        #region classes
        /// <summary>
        /// Names a manager to create: ManagerType is a type name resolved with Type.GetType, and
        /// ManagerArchetype, when not empty, names an archetype that XWorld.CreateObject
        /// deserializes instead of building a fresh instance.
        /// </summary>
        public class GameManagerReference
        {
            [XmlAttribute("managertype")]
            public string ManagerType = "";

            [XmlAttribute("managerarchetype")]
            public string ManagerArchetype = "";
        }
        #endregion
        #region Properties
        public XStyleManager StyleManager
        {
            get { return styleManager; }
        }
        #endregion
        #region Members
        XStyleManager styleManager;
        #endregion
        #region initialize
        /// <summary>
        /// Returns null when ManagerType is null or empty, leaving StyleManager null; otherwise the
        /// object is registered in XWorld under name, which must not already be in use since
        /// registration adds it to a dictionary keyed by name.
        /// </summary>
        private XObject instanceManager(string name, GameManagerReference reference)
        {
            XObject result = null;
            if (reference.ManagerType != null && reference.ManagerType != "")
            {
                Type managerType = Type.GetType(reference.ManagerType);
                result = XWorld.Instance.CreateObject(managerType, name, reference.ManagerArchetype);
            }

            return result;
        }

        [XmlElement("SimulateTrialMode")]
        public bool SimulateTrialMode = false;

        [XmlElement("SerialBoostEnabled")]
        public bool SerialBoostEnabled = false;

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The cast throws InvalidCastException if the configured type is not an XStyleManager.
            styleManager = (XStyleManager)this.instanceManager("StyleManager", this._StyleManager);
        }
        #endregion

        #region Engine configuration
        #region Managers
        /// <summary>
        /// Read from the StyleManager element; its managertype and managerarchetype attributes feed
        /// instanceManager during OnInitialize.
        /// </summary>
        [XmlElement("StyleManager")] 
        public GameManagerReference _StyleManager = new GameManagerReference();        
        #endregion
        #region Overlays
        public class OverlayConfiguration
        {
            [XmlElement("Framerate")] 
            public FramerateParameters framerate = new FramerateParameters();

            [XmlElement("FreeCamera")] 
            public FreeCamParameters freeCam = new FreeCamParameters();

            [XmlElement("Info")] 
            public InfoParameters info = new InfoParameters();
        }

        [XmlElement("Overlays")]                   
        public OverlayConfiguration _Overlay = new OverlayConfiguration();
        #endregion
        #region Console
        [XmlElement("Console")] 
        public ConsoleParameters _Console = new ConsoleParameters();
        #endregion
        #region Video
        /// <summary>
        /// Defaults describe a 1280×720 windowed, unsynchronized display with two-sample
        /// multisampling; the virtual canvas has its own size, equal to the screen by default.
        /// </summary>
        public class VideoConfiguration
        {
            [XmlElement("VSync")] 
            public bool vsync = false;

            [XmlElement("Fullscreen")] 
            public bool fullscreen = false;

            [XmlElement("Multisampling")] 
            public MultiSampleType multisampling = MultiSampleType.TwoSamples;

            [XmlElement("ScreenWidth")] 
            public int screenWidth = 1280;

            [XmlElement("ScreenHeight")] 
            public int screenHeight = 720;

            [XmlElement("VirtualCanvasWidth")] 
            public int virtualCanvasWidth = 1280;

            [XmlElement("VirtualCanvasHeight")] 
            public int virtualCanvasHeight = 720;

            /// <summary>
            /// Uses the collection@material form that MaterialManager.Load splits at '@': the part
            /// before is the effect collection asset and the part after is the material inside it.
            /// </summary>
            [XmlElement("SceneShader")]
            public string sceneShaderName = "Tomahawk.Content\\Materials\\Generics@scene_simple_Material";

            [XmlElement("ObjectShaderOverride")]
            public string objectShaderOverrideName = null;
        }

        [XmlElement("Video")] 
        public VideoConfiguration _Video = new VideoConfiguration();
        #endregion
        #region Audio
        public class AudioConfiguration
        {
            [XmlElement("Settings")] 
            public string settings = "";
        }

        [XmlElement("Audio")]        
        public AudioConfiguration _Audio = new AudioConfiguration();  
        #endregion
        #region Physics
        public class PhysicsConfiguration
        {
            [XmlElement("Enabled")] 
            public bool enabled = false;
        }

        [XmlElement("Physics")]       
        public PhysicsConfiguration _Physics = new PhysicsConfiguration();
        #endregion
        #region Debug
        #region Debug console
        public class DebugConsoleConfiguration
        {
            /// <summary>
            /// Enabled is read as an XML attribute on the DebugConsole element, not a child
            /// element; the BSOD and GameLoop settings use the same attribute form.
            /// </summary>
            [XmlAttribute("Enabled")]
            public bool enabled = false;
        }

        [XmlElement("DebugConsole")] 
        public DebugConsoleConfiguration _DebugConsole = new DebugConsoleConfiguration();
        #endregion
        #region BSOD
        public class BSODConfiguration
        {
            [XmlAttribute("Enabled")]
            public bool Enabled = false;
        }
        [XmlElement("BSOD")]
        public BSODConfiguration _BSOD = new BSODConfiguration();        
        #endregion
        #endregion
        #region Game Loop
        public class GameLoopConfiguration
        {
            [XmlAttribute("FixedStep")]
            public bool FixedStep = false;

            /// <summary>
            /// Seconds per update; the default 1/60 is about 0.0167 s.
            /// </summary>
            [XmlAttribute("TargetElapsed")]
            public float TargetElapsed = 1f / 60f;
        }

        [XmlElement("GameLoop")]
        public GameLoopConfiguration _GameLoop = new GameLoopConfiguration();        
        #endregion
        #endregion
        #region Archetype Packages
        /// <summary>
        /// Folder read from the GameContentFolder element; empty by default.
        /// </summary>
        [XmlElement("GameContentFolder")]
        public string ArchetypePackagesContentFolder = "";

        public class FallbackConfiguration
        {
            /// <summary>
            /// Same collection@material form as SceneShader.
            /// </summary>
            [XmlElement("Material")]
            public string MaterialName = "Tomahawk.Content\\Materials\\Generics@fallback_Material";
        }

        [XmlElement("FallbackConfiguration")]
        public FallbackConfiguration _Fallback = new FallbackConfiguration();		
        #endregion

    }

}
