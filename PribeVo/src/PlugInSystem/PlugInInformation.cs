/*
 * Holds what the manager's Load records for each IPlugIn type it finds. GetInstanceOf only builds
 * an instance for a record held in the manager's collection, compared by reference.
 */
namespace PribeVo.PlugInSystem
{
    public class PlugInInformation
    {
        /// <summary>
        /// Full path of the assembly file, passed to CreateInstanceFromAndUnwrap.
        /// </summary>
        private string m_PlugInPath = "";
        public string PlugInPath
        {
            get
            {
                return m_PlugInPath;
            }
            set
            {
                m_PlugInPath = value;
            }
        }

        /// <summary>
        /// Full type name, used with the path to create further instances.
        /// </summary>
        private string m_InstantiableName = "";
        public string InstantiableName
        {
            get
            {
                return m_InstantiableName;
            }
            set
            {
                m_InstantiableName = value;
            }
        }

        /// <summary>
        /// Holds the assembly's full name, so types from one assembly share it.
        /// </summary>
        private string m_Name = "";
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// Instance created in the current domain during Load; null until set.
        /// </summary>
        private IPlugIn m_PlugIn;
        public IPlugIn PlugIn
        {
            get
            {
                return m_PlugIn;
            }
            set
            {
                m_PlugIn = value;
            }
        }
    }
}
