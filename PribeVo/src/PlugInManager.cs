using System;
using System.Collections.ObjectModel;
using System.Reflection;
using log4net;


using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;


namespace PribeVo
{
    /// <summary>
    /// Finds add-on types in a folder and keeps one information record for each type that
    /// implements IPlugIn.
    /// </summary>
    public class PlugInManager
    {
        private static readonly ILog log = 
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType); 

        /// <summary>
        /// Shared by every caller and never cleared, so calling Load again adds the same add-ons a
        /// second time.
        /// </summary>
        private static Collection<PlugInSystem.PlugInInformation> m_PlugIns = new Collection<PlugInSystem.PlugInInformation>();
        private static AppDomain m_PlugInDomain;
        public static Collection<PlugInSystem.PlugInInformation> PlugIns
        {
            get
            {
                return m_PlugIns;
            }
        }

        /// <summary>
        /// Gets an instance of the plugin based on its unique Name and Type storing information
        /// </summary>
        /// <param name="plugIn">The information of the loaded plugin whose class is to be instantiated</param>
        /// <returns>An generic instance of the required class (null if not found)</returns>
        public static object GetInstanceOf(PlugInSystem.PlugInInformation plugIn)
        {
            // Only records already held in the collection are used, so a record built by hand
            // returns null.
            if (m_PlugIns.Contains(plugIn))
            {
                //Load non-singleton object
                if (m_PlugInDomain == null)
                {
                    m_PlugInDomain = AppDomain.CreateDomain(Guid.NewGuid().ToString());
                }
                return m_PlugInDomain.CreateInstanceFromAndUnwrap(plugIn.PlugInPath, plugIn.InstantiableName);
            } 
            
            return null;
        } 

        /// <summary>
        /// Loads the PlugIns and stores them in the collection.
        /// </summary>
        /// <param name="PlugIn_Dir">String containing the path to search for PlugIns</param>
        public static void Load(string PlugIn_Dir)
        {
            
            if (Directory.Exists(PlugIn_Dir))
            {

                //Load all files from the plug_in directory
                foreach (string s in Directory.GetFiles(Path.GetFullPath(PlugIn_Dir)))
                {
                    // Every file in the folder is tried, not only files with an assembly
                    // extension; files that fail to load are logged and skipped.
                    Assembly Loaded = null;

                    try
                    {
                        Loaded = Assembly.LoadFile(s);
                    }
                    catch (Exception e)
                    {
                        log.Error(e);
                        continue;
                    }

                    //Iterate over the modules of the loaded assembly
                    foreach (Module m in Loaded.GetModules())
                    {
                        // A type that fails to load only skips the rest of this module, and other
                        // modules and files are still scanned.
                        try
                        {
                            //Search all types in the Module
                            foreach (Type t in m.GetTypes())
                            {
                                //The module has an object of type IPlugIn
                                if (t.GetInterface("PribeVo.PlugInSystem.IPlugIn") != null)
                                {
                                    // One record is made for each matching type, so an assembly
                                    // with several add-on types gives several records that share a
                                    // Name.
                                    PlugInSystem.PlugInInformation _plug = new PlugInSystem.PlugInInformation();

                                    // Name holds the assembly's full display name, not the type
                                    // name, so it can't tell apart types from the same file.
                                    _plug.Name = Loaded.FullName;
                                    _plug.InstantiableName = t.FullName;
                                    _plug.PlugInPath = s;

                                    //Create a singleton instance
                                    _plug.PlugIn = (PlugInSystem.IPlugIn)Loaded.CreateInstance(t.FullName);

                                    m_PlugIns.Add(_plug);
                                }
                            }
                        }

                        catch (ReflectionTypeLoadException re)
                        {
                            log.Error(re);
                        }
                        catch (Exception e)
                        {
                            log.Error(e);
                        }

                    }
                }
            }
        }
    }
}
