using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Logic
{
    public abstract class XObject
    {
        public class LogicException : Debug.Exceptions.XEngineException
        {
            public LogicException(string msg, Exception inner)
                : base(Debug.Exceptions.ExceptionSeverity.Warning, msg, inner)
            { }

        }

        private string name = "";
        /// <summary>
        /// Off by default; OnUpdate runs only after an object sets it.
        /// </summary>
        private bool updateRequired = false;
        protected bool preBeginPlayExecuted = false;
        protected bool postBeginPlayExecuted = false;
        private bool started = false;
        private bool pausableObject = true;
        private bool paused = false;
        private bool autoInit = true;
        private bool initialized = false;
        private bool isReady = false;
        protected XObject parent;

        private List<XObject> pendantObjects;

        private bool markedForDestruction = false;

        public XObject()
        {
            this.started = false;
            pendantObjects = new List<XObject>();
        }

        #region Name
        public string Name
        {
            get { return name; }
        }

        internal void SetName(string objName)
        {
            this.name = objName;
        }
        #endregion

        public bool UpdateRequired
        {
            get { return updateRequired; }
            set { updateRequired = value;  }
        }

        #region Started
        [System.Xml.Serialization.XmlIgnore]
        public bool Started
        {
            get { return this.started; }
        }

        /// <summary>
        /// Updates the object internally and by calling <see cref="OnUpdate"/>
        /// </summary>
        /// <param name="elapsedTime">Interval since the last update. Used to drive time dependent animations. </param>
        internal void Update(float elapsedTime)
        {
            //only update if it's initialized.
            if (initialized)
            {
                // Start-up spans frames: OnPreBeginPlay runs once, then OnPostBeginPlay waits
                // until XWorld reports every child started.
                if (!started)
                {
                    //prebeginplay execution
                    if (!preBeginPlayExecuted)
                    {
                        OnPreBeginPlay();
                        preBeginPlayExecuted = true;
                    }

                    //postbeginplay execution
                    if (preBeginPlayExecuted && !postBeginPlayExecuted && XWorld.Instance.AllChildrenStarted(this))
                    {
                        OnPostBeginPlay();
                        postBeginPlayExecuted = true;
                    }
                }

                //update execution (only if preposted are executed.).
                if (preBeginPlayExecuted && postBeginPlayExecuted)
                {
                    // Started is set only once both begin-play steps have run, so a parent waits
                    // on this flag in its own children check.
                    this.started = true;

                    //only executes update if it's required
                    if(updateRequired)
                        OnUpdate(elapsedTime);
                }

            }
        }
        #endregion

        #region Paused

        /// <summary>
        /// Sets the IsPausableObject value
        /// </summary>
        protected bool PausableObject
        {
            set { this.pausableObject = value; }
        }

        public bool IsPausableObject
        {
            get { return this.pausableObject; }
        }

        internal bool Paused
        {
            get { return this.paused; }
            set
            {
                // Events fire only on a real change, so setting the same value twice does not
                // repeat OnPause or OnResume.
                if (pausableObject)
                {
                    //executes the events
                    if (this.paused != value)
                    {
                        this.paused = value;
                        if (this.paused)
                            OnPause();
                        else
                            OnResume();
                    }
                }
                //nonpausable objects cannot be paused, put warning on them
                else
                {
                    Tomahawk.Runtime.Console.ConsoleComponent.WriteLine(String.Format("Object '{0}' of type '{1}' is not pausable!", this.name, this.GetType()), Color.White);
                    // Non-pausable objects always stay unpaused and only log a warning.
                    paused = false;
                }
            }
        }

        protected virtual void OnPause() {}

        protected virtual void OnResume() { }
        #endregion

        #region Initialization
        internal bool AutoInit
        {
            get { return this.autoInit; }
            set { this.autoInit = value; }
        }

        public bool Initialized
        {
            get { return this.initialized; }
        }

        /// <summary>
        /// Initialize the object, internally executing the registerChildren and Initialize Overridable methods.
        /// </summary>
        public void Initialize()
        {
            // only call initialize if it's not initialized
            if (!this.initialized)
            {
                // Set first so that re-entering Initialize from a child or callback does nothing.
                this.initialized = true;

                // Children register before OnInitialize, and are initialized only after it, so
                // OnInitialize can set up state they rely on.
                OnRegisterChildren();
                OnInitialize();

                //initialize children in order
                initializePendantObjects();

                //executes on after initialize event
                OnAfterInitialize();
            }

        }

        /// <summary>
        /// Checks if the object is ready to be handled in the game loops
        /// </summary>
        public bool IsReady
        {
            get
            {
                // Only a positive result is cached; a false result is checked again on each read.
                if (!this.isReady)
                    this.isReady = this.checkResourcesReady();

                return this.isReady;
            }
        }

        /// <summary>
        /// The implementation of the is Object Ready.
        /// </summary>
        protected virtual bool checkResourcesReady()
        {
            return true;
        }
        #endregion

        #region Overrideables
        /// <summary>
        /// Called during every cicle of the engine update routine.  Subclasses can override this method to implement dynamic behavior
        /// </summary>
        /// <param name="elapsedTime">Interval since the last update. Used to drive time dependent animations. </param>
        protected virtual void OnUpdate(float elapsedTime)
        {
        }

        /// <summary>
        /// Called only once before the object get determined as started.
        /// </summary>
        protected virtual void OnPreBeginPlay()
        {
        }

        /// <summary>
        /// Called after determined as started (all its children started).
        /// </summary>
        protected virtual void OnPostBeginPlay()
        {
        }

        /// <summary>
        /// Called to initialize a start object. Later when pending objects are initialized, OnAfterInitialize is called.
        /// </summary>
        protected virtual void OnInitialize()
        {
        }

        /// <summary>
        /// Internally called during initialization, it executes registering as children
        /// </summary>
        protected virtual void OnRegisterChildren()
        {
        }

        /// <summary>
        /// Placeholder to the methods that are going to be called after all pending object have been initialized.
        /// </summary>
        protected virtual void OnAfterInitialize()
        {

        }
        #endregion

        internal void SetParent(XObject parentObj)
        {
            this.parent = parentObj;
        }

        /// <summary>
        /// Postpone the initialization of an object you create at load time.
        /// </summary>
        /// <param name="obj">XObject reference that shall be postpone for initialization</param>
        public void RegisterAsChildren(XObject obj)
        {
            // Registered with the world at once, but initialized only when this object's own
            // Initialize runs.
            XWorld.Instance.registerObject(this, "", obj);

            pendantObjects.Add(obj);
        }

        /// <summary>
        /// Referes to this object's parent
        /// </summary>
        public XObject Parent
        {
            get { return this.parent; }
        }

        private void initializePendantObjects()
        {
            //Iterate over registered objects, initialize them, remove them from the pending list
            foreach (XObject obj in pendantObjects)
            {
                // Children with AutoInit turned off are dropped from the list uninitialized and
                // must be initialized elsewhere.
                if (obj.autoInit)
                    obj.Initialize();
            }
            // Children registered after initialization never get initialized here, since this runs
            // only once.
            pendantObjects.Clear();
        }

        /// <summary>
        /// Gets a value that determines if this object was marked for destruction
        /// </summary>
        public bool MarkedForDestruction
        {
            get { return this.markedForDestruction; }
        }

        /// <summary>
        /// Sets this value to TRUE so it will be deleted on next iteration.
        /// </summary>
        internal void MarkForDestruction()
        {
            this.markedForDestruction = true;
        }

        /// <summary>
        /// Destroys the object and all its children (will be executed at the begin of the next game loop)
        /// </summary>
        public void Destroy()
        {
            // Destruction is deferred through XWorld rather than done at once, so the object stays
            // usable for the rest of the frame.
            XWorld.Instance.DeferedDestroyObject(this);
        }

        public virtual void OnBeforeDestroy()
        {
        }

        public virtual void OnAfterDestroy()
        {
        }
    }

    
}
