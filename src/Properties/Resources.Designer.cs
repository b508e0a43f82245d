namespace torneTec.PlatformManagement.Platforms.Properties
{
    /// <summary>
    /// A strongly-typed resource class for looking up the strings in Resources.resx.
    /// </summary>
    public class Resources
    {
        #region Private Fields
        private static global::System.Resources.ResourceManager resourceMan;
        #endregion

        #region Properties
        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("torneTec.PlatformManagement.Platforms.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The driver's sub-module number of DS1103 boards.
        /// </summary>
        public static string DS_SUBMODUL
        {
            get { return ResourceManager.GetString("DS_SUBMODUL"); }
        }

        /// <summary>
        /// The XML of the platform's hardware-tree nodes.
        /// </summary>
        public static string PlatformNodes
        {
            get { return ResourceManager.GetString("PlatformNodes"); }
        }

        /// <summary>
        /// The platform type as text: DS1103.
        /// </summary>
        public static string PlatformTypeString
        {
            get { return ResourceManager.GetString("PlatformTypeString"); }
        }
        #endregion
    }
}
