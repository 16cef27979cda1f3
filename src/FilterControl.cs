/*
 * A WPF control shows a tree of check-box rows: a select-all row first, then one row per filter
 * element, each with a three-state value. SetFilterElements rebuilds the tree from copies of the
 * given elements, so ticking boxes changes only those copies, and GetFilterElements returns them
 * without the select-all row. Clicking the select-all box pushes its state to every other row,
 * while clicking any other row sets select-all to true, false or null (mixed). OK and Cancel
 * button clicks are raised again as events, and disposing detaches those button handlers once.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using LocBamlFileEditor.Properties;

namespace LocBamlFileEditor
{   
    public partial class FilterControl : UserControl, IDisposable
    {    
        /// <summary>
        /// Set by DisposeInstance, so a later Dispose or finalizer call does not detach the
        /// handlers a second time.
        /// </summary>
        private bool _isDisposed;

        public FilterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs only if Dispose was not called, because Dispose suppresses finalization.
        /// </summary>
        ~FilterControl()
        {
            DisposeInstance();
        }
        
        public event EventHandler CancelButtonClicked;
        
        public event EventHandler OKButtonClicked;

        public void Dispose()
        {
            DisposeInstance();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Set the check box filter elements.
        /// </summary>
        public void SetFilterElements(List<FilterElement> filterElements)
        {
            // Each call replaces the whole tree; the select-all row is always added first at index
            // 0, which OnFilterCheckBoxClicked relies on.
            _filterTree.Items.Clear();
            
            TreeViewItem selectAllTreeViewItem = new TreeViewItem();
            selectAllTreeViewItem.Style = (Style)FindResource("TreeViewCheckBoxItemStyle");
            FilterElement selectAllFilterElement = new FilterElement(LocBamlFileEditor.Properties.Resources.strSelectAllText,
                                                                      GetStateOfSelectAllElement(filterElements));
            selectAllTreeViewItem.DataContext = selectAllFilterElement;
            _filterTree.Items.Add(selectAllTreeViewItem);

            foreach (FilterElement filterElement in filterElements)
            {
                TreeViewItem treeViewItem = new TreeViewItem();
                treeViewItem.Style = (Style)FindResource("TreeViewCheckBoxItemStyle");
                // A new element is built from the caller's name and state, so checking boxes never
                // changes the caller's list.
                FilterElement element = new FilterElement(filterElement.Name, filterElement.IsSelected);
                treeViewItem.DataContext = element;
                _filterTree.Items.Add(treeViewItem);  
            }
        }
        
        /// <summary>
        /// Get the filter elements which will filter the element matched with the filter.
        /// </summary>
        public List<FilterElement> GetFilterElements()
        {
            List<FilterElement> filterList = new List<FilterElement>();
        
            foreach (TreeViewItem treeViewItem in _filterTree.Items)
            {
                FilterElement element = treeViewItem.DataContext as FilterElement;
                // The select-all row is recognised by its display text, so any element whose name
                // equals that text is also left out.
                if (element != null && !element.Name.Equals(LocBamlFileEditor.Properties.Resources.strSelectAllText))
                {
                    filterList.Add(element);    
                }
            }
            
            return filterList;
        }
        
        /// <summary>
        /// True when every element is selected, false when none is, null otherwise; with 3
        /// elements, 2 selected gives null. An empty list gives true, since 0 equals 0, and an
        /// element with a null state counts as unselected.
        /// </summary>
        private bool? GetStateOfSelectAllElement(List<FilterElement> filterList)
        {
            bool? selectAllState = null;
            
            List<FilterElement> selectedElements = filterList.FindAll(instance => instance.IsSelected == true);
            if (selectedElements.Count == filterList.Count)
            {
                selectAllState = true;    
            }
            else if (selectedElements.Count == 0)
            {
                selectAllState = false;
            }
            
            return selectAllState;
        }
        
        private void OnOKButtonClicked(object sender, RoutedEventArgs e)
        {
            // Without subscribers the click is ignored; the sender passed on is the button, not
            // this control.
            if (OKButtonClicked != null)
            {
                OKButtonClicked(sender, e);  
            }
        }

        private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            if (CancelButtonClicked != null)
            {
                CancelButtonClicked(sender, e);  
            }
        }
        
        /// <summary>
        /// handle the event of checkbox clicked.
        /// </summary>
        private void OnFilterCheckBoxClicked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            if (checkBox == null)
            {
                return;
            }
            FilterElement element = checkBox.DataContext as FilterElement;
            if (element == null)
            {
                return;
            }
        
            // The select-all row is told apart from the others by its name, as in
            // GetFilterElements.
            if (element.Name.Equals(LocBamlFileEditor.Properties.Resources.strSelectAllText))
            {
                foreach (TreeViewItem treeViewItem in _filterTree.Items)
                {
                    FilterElement filterElement = treeViewItem.DataContext as FilterElement;
                    if (filterElement != null && !filterElement.Name.Equals(LocBamlFileEditor.Properties.Resources.strSelectAllText))
                    {
                        // Setting IsSelected raises PropertyChanged, which lets the bound check
                        // boxes refresh.
                        filterElement.IsSelected = element.IsSelected;    
                    }
                }
            }
            else
            {
                TreeViewItem selectAllTreeViewItem = _filterTree.Items[0] as TreeViewItem;
                FilterElement selectAllFilterElement = selectAllTreeViewItem.DataContext as FilterElement;
                // If row 0 is not the select-all row, nothing is recalculated.
                if (selectAllFilterElement == null || !selectAllFilterElement.Name.Equals(LocBamlFileEditor.Properties.Resources.strSelectAllText))
                {
                    return;
                }
                
                bool? state = null;
                int count = 0;
                foreach (TreeViewItem treeViewItem in _filterTree.Items)
                {
                    FilterElement filterElement = treeViewItem.DataContext as FilterElement;
                    // Only rows whose state is exactly true are counted.
                    if (filterElement != null && !filterElement.Name.Equals(LocBamlFileEditor.Properties.Resources.strSelectAllText) && filterElement.IsSelected == true)
                    {
                        count++;
                    }
                }
                
                // Subtracting 1 leaves out the select-all row: with 4 rows and 3 counted,
                // select-all becomes true; 1 of 3 leaves it null.
                if (_filterTree.Items.Count - 1== count)
                {
                    state = true;    
                }
                else if (count == 0)
                {
                    state = false;
                }
                selectAllFilterElement.IsSelected = state;
            }
        }

        private void DisposeInstance()
        {
            if (!_isDisposed)
            {
                // Removing these handlers stops button clicks from reaching OKButtonClicked and
                // CancelButtonClicked.
                _okButton.Click -= OnOKButtonClicked;
                _cancelButton.Click -= OnCancelButtonClicked;

                _isDisposed = true;
            }
        }
    }
}
