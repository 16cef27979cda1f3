using System.ComponentModel;

namespace LocBamlFileEditor
{    
    /// <summary>
    /// Represents a filter element for filtering.
    /// </summary>
    public class FilterElement : INotifyPropertyChanged
    {
        private string _name;
        /// <summary>
        /// The only constructor always overwrites this value.
        /// </summary>
        private bool? _isSelected = true;
        
        public FilterElement(string name, bool? isSelected)
        {
            _name = name;
            _isSelected = isSelected;
        }
        
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        
        /// <summary>
        /// Gets or sets if this element is selected.
        /// </summary>
        public bool? IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");                        
            }
        }
        
        /// <summary>
        /// Gets or sets the name of this element.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }

            // No change notification is raised, so bound content keeps the old name.
            set
            {
                _name = value;
            }
        }
                
        protected virtual void OnPropertyChanged(string propertyName)
        {
           if (PropertyChanged != null)
            {
                PropertyChanged(this,new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
