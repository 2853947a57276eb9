/*
 * Creates one IAdUtilityBridge in the static constructor and exposes it through Instance. It is
 * the Android bridge on every platform except the macOS editor, and this class only in the macOS
 * editor.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AudienceNetwork.Utility
{
    internal class AdUtilityBridge : IAdUtilityBridge
    {
        public static readonly IAdUtilityBridge Instance;

        internal AdUtilityBridge() { }
        
        static AdUtilityBridge() { Instance = createInstance(); }

        private static IAdUtilityBridge createInstance()
        {
            if (Application.platform != RuntimePlatform.OSXEditor)
                return new AdUtilityBridgeAndroid();
            return new AdUtilityBridge();
        }

        /// <summary>
        /// The size methods are virtual and return fixed constants, so subclasses can override
        /// them.
        /// </summary>
        public virtual double deviceWidth() { return 2208; }

        public virtual double deviceHeight() { return 1242; }

        public virtual double width() { return 1104; }

        public virtual double height() { return 621; }

        /// <summary>
        /// Ignores deviceSize and always returns 2.
        /// </summary>
        public virtual double convert(double deviceSize) { return 2; }

        public virtual void prepare()
        {
            
        }
    }
}
