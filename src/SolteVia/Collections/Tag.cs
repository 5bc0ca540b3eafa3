/*
 * A named, selectable item whose setters raise a change notification only when the value actually
 * changes.
 */
namespace Jalvador.BaseLib
{
    using System.Collections.Generic;
    using System.Linq;

    public class Tag : NotifyPropertyChangedBase
    {
        public Tag(string name)
        {
            DisplayName = name;
        }

        public Tag(string name, bool isSelected)
        {
            DisplayName = name;
            IsSelected = isSelected;
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    NotifyPropertyChanged();
                }
            }
        }

        private string _displayName = string.Empty;
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                if (_displayName != value)
                {
                    _displayName = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// True only when the tag is selected and its name appears in tags. Names are matched with
        /// the default case-sensitive string equality, so a selected tag "Red" checked against
        /// {"red"} gives false.
        /// </summary>
        public bool IsTagSelectedAndPresentedInColletion(IEnumerable<string> tags)
        {
            return this.IsSelected && tags.Contains(DisplayName);
        }
    }
}
