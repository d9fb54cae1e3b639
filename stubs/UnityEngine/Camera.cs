// Stand-in for UnityEngine.Camera: the scene's cameras (Camera.main, Camera.allCameras).
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The first enabled camera tagged MainCamera, else the first enabled camera.
        public static Camera main
        {
            get
            {
                Camera[] cams = allCameras;
                foreach (Camera c in cams)
                    if (c.CompareTag("MainCamera")) return c;
                return cams.Length > 0 ? cams[0] : null;
            }
        }

        public static Camera[] allCameras
        {
            get { return Array.FindAll(FindObjectsOfType<Camera>(), c => c.enabled); }
        }
    }
}
