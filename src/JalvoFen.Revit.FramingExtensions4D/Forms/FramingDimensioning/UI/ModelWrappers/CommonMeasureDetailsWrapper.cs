using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;
using JalvoFen.Common.Filtering;
using JalvoFen.CommonControls.Filtering.Implementations.RecursiveFilter.ViewModel;
using JalvoFen.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ModelWrappers
{
    /// <summary>A rule's common details as the configuration window edits them: the host filter and its editor.</summary>
    public class CommonMeasureDetailsWrapper : INotifyPropertyChanged
    {
        public CommonMeasureDetailsWrapper(CommonMeasureDetails model) { Model = model; }

        public event PropertyChangedEventHandler PropertyChanged;

        public CommonMeasureDetails Model { get; }

        public FilterSetViewModel<Element, Parameter, object> FilterSetVm { get; set; }

        public List<FilterSetViewModel<Element, Parameter, object>> Filters { get; set; } = new List<FilterSetViewModel<Element, Parameter, object>>();

        /// <summary>The rule's host filter; setting it tells the window to show it and its editors again.</summary>
        public FilterSetModel HostFilter
        {
            get => Model.HostFilter;
            set
            {
                Model.HostFilter = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HostFilter)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Filters)));
            }
        }
    }
}
