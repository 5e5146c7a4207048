/*
 * Reports assembly versions by loading assemblies by name; as a MarshalByRefObject it can be
 * called through a proxy from another AppDomain.
 */
using System;
using System.Reflection;

namespace ResourceUpdater
{
    public class AssemblyLoader : MarshalByRefObject
    {
        public string GetLastVersion(string versionLessAssemblyName)
        {
            Assembly ass = null;
            try
            {
                // The name carries no version, so the loader chooses which assembly to load; a
                // null result or any exception ends in the empty string.
                ass = Assembly.LoadWithPartialName(versionLessAssemblyName);

                if (ass != null)
                    return ass.GetName().Version.ToString();
            }
            catch
            {
            }
            finally
            {
                ass = null;
            }

            return string.Empty;
        }

        public bool VersionIsInstalled(string fullAssemblyName)
        {
            Assembly ass = null;
            try
            {
                // If loading throws, the result is false. Otherwise the loaded and requested full
                // names must give equal results from ResXFileConverter.GetVersion.
                ass = Assembly.Load(fullAssemblyName);

                if (ass != null)
                {
                    string loadedVersion = ass.GetName().FullName;
                    return ResXFileConverter.GetVersion(loadedVersion) == ResXFileConverter.GetVersion(fullAssemblyName);
                }            
            }
            catch
            {
            }
            finally
            {
                ass = null;
            }

            return false;
        }
    }
}
