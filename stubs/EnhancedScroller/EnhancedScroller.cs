// Replacement for EnhancedScroller (EnhancedUI.EnhancedScroller): a list control that asks its delegate for rows and lays out one cell view per row.
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);

        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);

        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public class EnhancedScrollerCellView : MonoBehaviour
    {
        // Cells with the same identifier are recycled for one another.
        public string cellIdentifier;

        [System.NonSerialized]
        public int cellIndex;

        [System.NonSerialized]
        public int dataIndex;

        [System.NonSerialized]
        public bool active;

        public virtual void RefreshCellView()
        {
        }
    }

    public class EnhancedScroller : MonoBehaviour
    {
        // Where cell views are placed; the scroller's own transform when unset.
        public Transform container;

        public float spacing;

        private readonly List<EnhancedScrollerCellView> activeCellViews = new List<EnhancedScrollerCellView>();
        private readonly List<EnhancedScrollerCellView> recycledCellViews = new List<EnhancedScrollerCellView>();

        public IEnhancedScrollerDelegate Delegate { get; set; }

        public int NumberOfCells
        {
            get { return Delegate != null ? Delegate.GetNumberOfCells(this) : 0; }
        }

        // Rows are laid out top to bottom: each cell sits below the previous one plus spacing.
        public void ReloadData()
        {
            // Unlike EnhancedScroller, which creates views only for the rows inside its visible
            // area and can scroll either way, this stub builds a view for every row at once and
            // stacks them vertically, so a list of 1000 rows holds 1000 live views.
            RecycleAll();
            if (Delegate == null) return;

            var count = Delegate.GetNumberOfCells(this);
            var offset = 0f;
            for (var dataIndex = 0; dataIndex < count; dataIndex++)
            {
                var size = Delegate.GetCellViewSize(this, dataIndex);
                // The cell index passed always equals the data index in this stub, whereas
                // EnhancedScroller gives them different values when looping is on.
                var cellView = Delegate.GetCellView(this, dataIndex, dataIndex);
                if (cellView == null)
                {
                    throw new System.InvalidOperationException("GetCellView returned no cell view for row " + dataIndex);
                }

                cellView.dataIndex = dataIndex;
                cellView.cellIndex = dataIndex;
                cellView.active = true;
                var cellTransform = cellView.transform;
                cellTransform.SetParent(Container, false);
                cellTransform.SetSiblingIndex(activeCellViews.Count);
                if (cellTransform is RectTransform rect)
                {
                    rect.anchoredPosition = new Vector2(0f, -offset);
                    rect.sizeDelta = new Vector2(rect.sizeDelta.x, size);
                }
                cellView.gameObject.SetActive(true);
                activeCellViews.Add(cellView);
                offset += size + spacing;
            }
        }

        // Hands back a recycled cell view made from the same prefab identifier, or a new copy of the prefab.
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            for (var i = 0; i < recycledCellViews.Count; i++)
            {
                var recycled = recycledCellViews[i];
                if (recycled == null)
                {
                    recycledCellViews.RemoveAt(i--);
                    continue;
                }
                if (recycled.cellIdentifier != cellPrefab.cellIdentifier) continue;
                recycledCellViews.RemoveAt(i);
                return recycled;
            }

            var cellView = Instantiate(cellPrefab, Container);
            cellView.cellIdentifier = cellPrefab.cellIdentifier;
            return cellView;
        }

        public void ClearRecycled()
        {
            foreach (var cellView in recycledCellViews)
            {
                if (cellView != null)
                {
                    Destroy(cellView.gameObject);
                }
            }
            recycledCellViews.Clear();
        }

        public void RefreshActiveCellViews()
        {
            foreach (var cellView in activeCellViews)
            {
                cellView.RefreshCellView();
            }
        }

        private Transform Container
        {
            get { return container != null ? container : transform; }
        }

        private void RecycleAll()
        {
            foreach (var cellView in activeCellViews)
            {
                if (cellView == null) continue;
                cellView.active = false;
                cellView.gameObject.SetActive(false);
                recycledCellViews.Add(cellView);
            }
            activeCellViews.Clear();
        }
    }
}
