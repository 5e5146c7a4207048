using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  #region BarGroup class internal implentation

  //************************************************************
  // BarGroup class internal implentation
  //************************************************************

  [ClassInterface(ClassInterfaceType.AutoDual)]
  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal class BarGroup : ICloneable
  {
    public TypedArrayList m_arrClusters;
    private SeriesCollection m_ChartSeries;

    public BarGroup()
    {
      m_arrClusters = new TypedArrayList( typeof( StackGroup ) );
    }

    public object Clone()
    {
      ReflectorReplicator replicator = new ReflectorReplicator();
      BarGroup bgroup = (BarGroup) replicator.Replicate( this );

      return bgroup;
    }

    /// <summary>
    /// Rebuilds the clusters from every bar series and returns the cluster and index of the given
    /// series. A Series-mode bar resets the clusters, and a second Series-mode bar after the target
    /// stops the scan.
    /// </summary>
    internal void Rebuild( Series series, SeriesCollection seriesCol, ref int nBarCluster, ref int nBarIndexInCluster )
    {
      this.m_ChartSeries = seriesCol;

      BarSeries ser;
      int nIndex;
      bool bFoundSeries = false; // when either one is true, all the rest must be different Series!

      this.RemoveAll();
      for( nIndex = seriesCol.GetFirstFromType( SeriesType.Bar ); nIndex != -1; nIndex = seriesCol.GetNextFromType( SeriesType.Bar, nIndex ) )
      {
        ser = (BarSeries) seriesCol[ nIndex ];

        // serialize those bars that join clusters...
        switch( ser.MultiBarMode )
        {
          case MultiBarMode.Series:
            {
              // we've encountered a 'Series' bar, which means the rest of the series are Clustered and not in this group
              if( bFoundSeries )
                return;

              // Clusters collected before this bar are discarded, so only the bars from this
              // Series-mode bar onward form the group.
              this.RemoveAll(); // forget all previous clusters
              this.AddClusterBar( nIndex );
            }
            break;
          case MultiBarMode.Clustered:
            this.AddClusterBar( nIndex );
            break;
          case MultiBarMode.Stacked:
            this.AddStackBar( nIndex );
            break;
          case MultiBarMode.StackedPercent:
            this.AddStackPercentBar( nIndex );
            break;
        }

        // check if this series if the one being redrown and that we haven't found the series yet
        if( !bFoundSeries )
        {
          bFoundSeries = ( ser == series );

          // assemble the attribute now that we found the series
          if( bFoundSeries )
          {
            nBarCluster = this.m_arrClusters.Count - 1;
            // The target's position is taken right after it was added, which makes it the last
            // entry of the last cluster.
            nBarIndexInCluster = ( m_arrClusters[ m_arrClusters.Count - 1 ] as StackGroup ).m_arrSeries.Count - 1;
          }
        }
      }
    }

    internal void RemoveAll()
    {
      this.m_arrClusters.Clear();
    }

    internal int GetClusterCount()
    {
      return this.m_arrClusters.Count;
    }

    internal StackMode GetClusterStackMode( int nCluster )
    {
      return ( this.m_arrClusters[ nCluster ] as StackGroup ).m_StackMode;
    }

    internal bool GetBarClusterAndIndex( BarSeries bar, ref int nBarCluster, ref int nBarIndexInCluster )
    {
      // look for the Series
      for( int nCluster = 0; nCluster < m_arrClusters.Count; nCluster++ )
      {
        StackGroup sg = (StackGroup) this.m_arrClusters[ nCluster ];

        for( int nInCluster = 0; nInCluster < sg.m_arrSeries.Count; nInCluster++ )
        {
          BarSeries barInCluster = (BarSeries) m_ChartSeries[ (int) sg.m_arrSeries[ nInCluster ] ];
          if( bar == barInCluster )
          {
            nBarCluster = nCluster;
            nBarIndexInCluster = nInCluster;
            return true;
          }
        }
      }

      return false;
    }

    internal bool IsGroupVisible()
    {
      foreach( StackGroup sg in m_arrClusters )
      {
        for( int nInCluster = 0; nInCluster < sg.m_arrSeries.Count; nInCluster++ )
        {
          SeriesBase sb = m_ChartSeries[ (int) sg.m_arrSeries[ nInCluster ] ];
          if( sb.m_bVisible )
            return true;
        }
      }

      return false;
    }

    private void AddClusterBar( int nBarIndex )
    {
      StackGroup psg = new StackGroup();
      psg.m_ChartSeries = m_ChartSeries;

      psg.AddSeries( nBarIndex );
      this.m_arrClusters.Add( psg );
    }

    /// <summary>
    /// A stacked bar joins the last cluster and switches that cluster's mode; with no cluster yet
    /// it starts one as a clustered bar does.
    /// </summary>
    private void AddStackBar( int nBarIndex )
    {
      if( this.m_arrClusters.Count == 0 )
        this.AddClusterBar( nBarIndex );
      else
        ( (StackGroup) this.m_arrClusters[ this.m_arrClusters.Count - 1 ] ).m_arrSeries.Add( nBarIndex );
      ( (StackGroup) this.m_arrClusters[ this.m_arrClusters.Count - 1 ] ).m_StackMode = StackMode.Stack;
    }

    private void AddStackPercentBar( int nBarIndex )
    {
      if( this.m_arrClusters.Count == 0 )
        this.AddClusterBar( nBarIndex );
      else
        ( (StackGroup) this.m_arrClusters[ this.m_arrClusters.Count - 1 ] ).m_arrSeries.Add( nBarIndex );
      ( (StackGroup) this.m_arrClusters[ this.m_arrClusters.Count - 1 ] ).m_StackMode = StackMode.StackPercent;
    }
  }

  #endregion
}
