using System.Collections.Generic;
using System.Collections;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Tomahawk.Runtime.Rendering
{
    /// <summary>
    /// Manage all the cameras in our app.To render different views.
    /// </summary>
    public class CameraManager
    {
        //hashtable for keeping track of all the cameras
        private Hashtable myCameras = new Hashtable();
        //active camera
        private Camera activeCamera = null;

        /// <summary>
        /// Null until SetActiveCamera is given a registered label.
        /// </summary>
        public Camera ActiveCamera
        {
            get { return activeCamera; }
        }

        /// <summary>
        /// Add a camera to the manager.
        /// </summary>
        /// <param name="newCamera"></param>
        /// <param name="cameraLabel"></param>
        public void AddCamera(Camera newCamera, string cameraLabel)
        {
            // Throws on a duplicate or null label, so a label must be removed before it is reused.
            myCameras.Add(cameraLabel, newCamera);
        }

        /// <summary>
        /// Remove a camera from the manager.
        /// </summary>
        /// <param name="cameraLabel"></param>
        public void RemoveCamera(string cameraLabel)
        {
            // Unknown labels are ignored. ActiveCamera is not cleared, so it can still return a
            // camera removed here.
            myCameras.Remove(cameraLabel);
        }

        /// <summary>
        /// Get a specific camera by it's label.
        /// </summary>
        /// <param name="cameraLabel"></param>
        /// <returns></returns>
        public Camera GetCamera(string cameraLabel)
        {
            // Returns null for an unknown label.
            return (Camera)myCameras[cameraLabel];
        }

        /// <summary>
        /// Set a camera in the manager as the active one.
        /// </summary>
        /// <param name="cameraLabel"></param>
        public void SetActiveCamera(string cameraLabel)
        {
            // An unknown label leaves the current active camera in place.
            if (myCameras.ContainsKey(cameraLabel))
            {
                activeCamera = myCameras[cameraLabel] as Camera;
            }
        }
    }
}
