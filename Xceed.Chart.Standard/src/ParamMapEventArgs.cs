/*
 * Carries named parameters for an event in a SortedList. Entries stay ordered by key, so the
 * index-based getters follow key order, not insertion order. The typed getters convert the stored
 * object with Convert.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// AutoDual exposes this class's members to COM clients through a generated dual interface.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class ParamMapEventArgs : EventArgs
  {
    protected SortedList  m_mapName2Value;

    public ParamMapEventArgs()
    {
      m_mapName2Value	= new SortedList();
    }

    public SortedList Params
    {
      get
      {
        return m_mapName2Value;
      }
    }

    /// <summary>
    /// An index outside the list throws; a value that cannot be converted to int throws from
    /// Convert.ToInt32.
    /// </summary>
    public int	GetIntParamAt(int index)
    {
      return Convert.ToInt32(m_mapName2Value.GetByIndex(index));
    }

    public int	GetIntNamedParamAt(String name)
    {
      // A missing name yields null, which converts to 0.
      return Convert.ToInt32(m_mapName2Value[name]);
    }

    public Object	GetObjectParamAt(int index)
    { 
      return m_mapName2Value.GetByIndex(index);
    } 

    public String	GetStringParamAt(int index)
    {
      return Convert.ToString(m_mapName2Value.GetByIndex(index));
    }

    public String	GetStringNamedParamAt(String name)
    {
      return Convert.ToString(m_mapName2Value[name]);
    }

    public Object GetObjectNamedParamAt(String name)
    {
      return m_mapName2Value[name];
    }
  }
}
