using UnityEngine;

namespace BeautifyEffect
{

    public enum BEAUTIFY_QUALITY
    {
        /// <summary>
        /// Chooses between the desktop and mobile paths.
        /// </summary>
        Desktop, // Intended for standalone builds and high end devices
        Mobile // Intended for mobile builds
    }

    public enum BEAUTIFY_PRESET
    {
        /// <summary>
        /// Values step by ten, with Custom set far apart.
        /// </summary>
        Disabled = 0,
        Soft = 10,
        Medium = 20,
        Strong = 30,
        Exaggerated = 40,
        Custom = 999
    }

}
