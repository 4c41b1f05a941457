/*
 * Singleton registry that owns every object in the game: it creates objects fresh or from a named
 * archetype, gives each a unique name, and files it in a name table, an ordered list and, by kind,
 * a scene list or a UI-scene list. Destruction is deferred: DeferedDestroyObject marks an object
 * and its descendants, and the next OnUpdate sweep or DestroyAllPendantObjects removes marked
 * objects from every table and runs their destroy callbacks. Each OnUpdate sweeps first, then
 * updates every ready, unpaused object in list order. PreRender and PauseGame fan out over the
 * same lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using System.Reflection;
using System.Xml.Serialization;
using Tomahawk.Runtime.Logic;
using Tomahawk.Serialization.SerialBoost;

namespace Tomahawk.Runtime.Logic
{
    /// <summary>
    /// The world encapsulates all objects existing in-game an manages the instanciation and destruction of objects
    /// </summary>
    public class XWorld : XObject
    {
        #region Members
        /// <summary>
        /// Created by the static constructor the first time XWorld is touched; the private
        /// constructor keeps it the only instance.
        /// </summary>
        private static XWorld instance;
        /// <summary>
        /// Maps unique names to objects; worldObjectList holds the same objects in registration
        /// order and is what updates iterate.
        /// </summary>
        private Dictionary<string, XObject> worldObjects;
        private List<XObject> worldObjectList;
        private List<XSceneComponent> sceneObjectList;
        private List<Tomahawk.Runtime.Logic.UI.XUIScene> uiObjectList;
        /// <summary>
        /// Shared counter for generated names; it only grows, so generated suffixes are not reused
        /// in a run even after objects are destroyed.
        /// </summary>
        private static int objectIndex = 0;
        #endregion
        #region Construct
        private XWorld()
        {
            worldObjects = new Dictionary<string,XObject>();
            worldObjectList = new List<XObject>();
            sceneObjectList = new List<XSceneComponent>();
            uiObjectList = new List<Tomahawk.Runtime.Logic.UI.XUIScene>();
            UpdateRequired = true;            
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the instance of the world
        /// </summary>
        public static XWorld Instance
        {
            get { return XWorld.instance; }
        }
        #endregion
        #region Overrides
        static XWorld()
        {
            instance = new XWorld();
            // Initialize runs during type initialization, and the world is then marked as not
            // pausable.
            instance.Initialize();
            instance.PausableObject = false;
        }
        #endregion

        #region Public
        /// <summary>
        /// Returns null when no object has the name.
        /// </summary>
        public XObject GetObject(string name)
        {            
            XObject retVal = null;
            worldObjects.TryGetValue(name,out retVal);

            return retVal;
        }

        /// <summary>
        /// Linear scan of worldObjectList, so results come in registration order and include
        /// subclasses of T.
        /// </summary>
        public List<T> GetOjects<T>() where T:XObject
        {
            List<T> result = new List<T>();

            foreach (XObject resultItem in worldObjectList)
            {
                if(resultItem is T)
                {
                    result.Add(resultItem as T);
                }
            }

            return result;
        }


        /// <summary>
        /// The overloads all forward to the five-argument form, defaulting autoInitialize to true,
        /// parent to null, and name and template to empty strings.
        /// </summary>
        public XObject CreateObject(Type objectType, string name)
        {
            return CreateObject(true, objectType, null, name, "");
        }

        public XObject CreateObject(bool autoInitialize, Type objectType, string name)
        {
            return CreateObject(autoInitialize, objectType, null, name, "");
        }

        public XObject CreateObject(Type objectType, XObject parentObj, string name)
        {
            return CreateObject(true, objectType, parentObj, name, "");
        }

        public XObject CreateObject(bool autoInitialize, Type objectType, XObject parentObj, string name)
        {
            return CreateObject(autoInitialize, objectType, parentObj, name, "");
        }

        public XObject CreateObject(Type objectType)
        {
            return CreateObject(true, objectType, null, "", "");
        }
        
        public XObject CreateObject(bool autoInitialize, Type objectType)
        {
            return CreateObject(autoInitialize, objectType, null, "", "");
        }

        public XObject CreateObject(Type objectType, XObject parentObj)
        {
            return CreateObject(true, objectType, parentObj, "", "");
        }

        public XObject CreateObject(bool autoInitialize, Type objectType, XObject parentObj)
        {
            return CreateObject(autoInitialize, objectType, parentObj, "", "");
        }

        public XObject CreateObject(Type objectType, string name, string template)
        {
            return CreateObject(true, objectType, null, name, template);
        }

        public XObject CreateObject(bool autoInitialize, Type objectType, string name, string template)
        {
            return CreateObject(autoInitialize, objectType, null, name, template);
        }

        public XObject CreateObject(Type objectType, XObject parentObj, string name, string template)
        {
            return CreateObject(true, objectType, parentObj, name, template);
        }

        public XObject CreateObject(bool autoInitialize, Type objectType, XObject parentObj, string name, string template)
        {
            XObject newXObj = null;

            // The type is checked first, so a non-XObject type throws before anything is built or
            // registered.
            if (!typeof(XObject).IsAssignableFrom(objectType))
                throw new Exception("XWorld exception: Cannot create objects of type: "+objectType.Name+" because if doesn't derive from XObject");

            //Either create new object instance
            if (template == "")
            {
                // An empty template builds a new instance; any other template names an archetype
                // that SerialBoost deserializes as objectType.
                newXObj = (XObject)Tomahawk.Serialization.SerialBoost.SerialBoost.Instance.CreateInstance(objectType);
                newXObj.AutoInit = autoInitialize;        
            }
            //Or deserialize object archetype
            else
            {    
                try
                {
                    newXObj = (XObject)Tomahawk.Serialization.SerialBoost.SerialBoost.Instance.Deserialize(objectType, template);
                    newXObj.AutoInit = autoInitialize;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            //common steps for object registration
            registerObject(parentObj, name, newXObj);

            // Registration comes before Initialize, so during initialization the object already
            // has its parent and name and can be found through GetObject; with autoInitialize
            // false the caller must call Initialize itself.
            if (newXObj.AutoInit)
            {
                newXObj.Initialize();
            }

            return newXObj;
        }

        /// <summary>
        /// Sets parent and name, then files the object; Dictionary.Add throws ArgumentException on
        /// a name already in use, after parent and name were set on the object. An object that is
        /// both a scene component and a UI scene goes into both kind lists.
        /// </summary>
        public void registerObject(XObject parentObj, string name, XObject newXObj)
        {
            //dynamically generate object name if none was given
            if (name == "")
            {
                name = generateObjectName(newXObj.GetType());
            }

            newXObj.SetParent(parentObj);

            newXObj.SetName(name);

            worldObjects.Add(name, newXObj);
            worldObjectList.Add(newXObj);

            XSceneComponent sceneComponent = newXObj as XSceneComponent;
            if (sceneComponent != null)
            {
                sceneObjectList.Add(sceneComponent);
            }

            Tomahawk.Runtime.Logic.UI.XUIScene uiComponent = newXObj as Tomahawk.Runtime.Logic.UI.XUIScene;
            if (uiComponent != null)
            {
                uiObjectList.Add(uiComponent);
            }
        }

        /// <summary>
        /// Generates a unique object name
        /// </summary>
        /// <param name="objType">Type of the new object</param>
        /// <returns></returns>
        private string generateObjectName(Type objType)
        {           
            string genName = "";
            XObject foundObject = null;
            bool bFound = false;

            while (!bFound)
            {
                // Example: with objectIndex at 3 and XUIButton_3 taken, the loop tries
                // XUIButton_3, then XUIButton_4, leaving objectIndex at 5.
                genName = string.Format("{0}_{1}", objType.Name, objectIndex++);
               
                bFound = !worldObjects.TryGetValue(genName,out foundObject);
            }

            return genName;
        }

        /// <summary>
        /// Repeats sweeps until one destroys nothing, so objects marked while a sweep runs, such as
        /// from a destroy callback, are caught by a later sweep; the starting count only has to be
        /// positive so at least one sweep happens.
        /// </summary>
        internal void DestroyAllPendantObjects()
        {
            int count = 666;

            while (count > 0)
            {
                count = destroyMarkedObjects();
            }
        }

        /// <summary>
        /// Children are marked before their parent and the recursion reaches grandchildren; nothing
        /// is removed here, so iterating the dictionary while marking is allowed.
        /// </summary>
        internal void DeferedDestroyObject(XObject objDestroy)
        {
            foreach (XObject child in worldObjects.Values)
            {
                if (child.Parent == objDestroy)
                {
                    DeferedDestroyObject(child);
                }
            }

            objDestroy.MarkForDestruction();
        }

        private int destroyMarkedObjects()
        {
            int numDestroyed = 0;

            try
            {
                // Walking backwards means removing the current entry only shifts entries already
                // visited.
                for (int objIndex = worldObjectList.Count - 1; objIndex >= 0; objIndex--)
                {
                    // A callback that removes other entries can leave objIndex past the end; the
                    // ArgumentOutOfRangeException then ends the sweep and the count so far is
                    // returned.
                    XObject currObj = worldObjectList[objIndex];

                    if (currObj.MarkedForDestruction)
                    {
                        // OnBeforeDestroy runs while the object is still registered,
                        // OnAfterDestroy after it has left every table.
                        currObj.OnBeforeDestroy();

                        worldObjects.Remove(currObj.Name);
                        worldObjectList.Remove(currObj);

                        if (currObj is XSceneComponent)
                        {
                            sceneObjectList.Remove(currObj as XSceneComponent);
                        }

                        if (currObj is Tomahawk.Runtime.Logic.UI.XUIScene)
                        {
                            uiObjectList.Remove(currObj as Tomahawk.Runtime.Logic.UI.XUIScene);
                        }

                        numDestroyed++;

                        currObj.OnAfterDestroy();
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                //something evil happened
            }

            return numDestroyed;
        }

        protected override void OnUpdate(float elapsedTime)
        {
            base.OnUpdate(elapsedTime);

            // Sweeping before the update loop keeps objects marked since the last frame from being
            // updated again.
            destroyMarkedObjects();

            try
            {
                // Count is read on every pass, so objects created during this loop are appended
                // and updated in the same frame.
                for (int objIndex = 0; objIndex < worldObjectList.Count; objIndex++)
                {
                    XObject currObj = worldObjectList[objIndex] as XObject;
                    if (currObj != this
                        && currObj.IsReady
                        && !currObj.Paused)
                    {
                        currObj.Update(elapsedTime);
                    }
                }
            }
            catch (Runtime.Debug.Exceptions.XEngineException eEngExcep)
            {
                // A non-critical engine exception is swallowed and ends the loop for this frame,
                // so objects after the failing one miss this update; critical ones propagate.
                if (eEngExcep.Severity == Runtime.Debug.Exceptions.ExceptionSeverity.Critical)
                {
                    throw eEngExcep;
                }
            }
        }

        /// <summary>
        /// Sets Paused only on objects that report IsPausableObject; others keep their current
        /// Paused value.
        /// </summary>
        public void PauseGame(bool bGamePaused)
        {
            foreach(XObject currObj in worldObjectList)
            {
                if (currObj.IsPausableObject)
                {
                    currObj.Paused = bGamePaused;
                }
            }
        }

        internal void PreRender()
        {
            // All scene components prepare before any UI scene.
            foreach (XSceneComponent objScene in sceneObjectList)
            {
                objScene.PreRender();
            }

            foreach (Tomahawk.Runtime.Logic.UI.XUIScene uiScene in uiObjectList)
            {
                uiScene.PreRender();
            }
        }

        /// <summary>
        /// True also when xObject has no children; only direct children, whose Parent is xObject,
        /// are checked.
        /// </summary>
        internal bool AllChildrenStarted(XObject xObject)
        {
            bool allStarted = true;
            foreach (var item in worldObjectList)
            {
                if (item.Parent == xObject &&
                    !item.Started)
                {
                    allStarted = false;
                }
            }

            return allStarted;
        }
        #endregion
    }
}
