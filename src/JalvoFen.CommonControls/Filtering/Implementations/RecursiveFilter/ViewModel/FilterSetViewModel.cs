using System.Collections.Generic;
using System.Linq;
using JalvoFen.Common.Filtering;
using JalvoFen.Common.Filtering.Interfaces;
using JalvoFen.Wpf.Extensions.Base;

namespace JalvoFen.CommonControls.Filtering.Implementations.RecursiveFilter.ViewModel
{
    /// <summary>
    /// The editor of a stored filter set: the filters it may use, and the set's rules, which it adds and removes.
    /// An element passes when it matches (or, by the rule's criteria, does not match) every rule whose filter is
    /// available, and passes the parent set, if any.
    /// </summary>
    public class FilterSetViewModel<TElement, TParameter, TValue>
    {
        private FilterSetViewModel(IEnumerable<IFilterBy<TElement, TParameter, TValue>> availableFilters, FilterSetModel model,
            FilterSetViewModel<TElement, TParameter, TValue> parent)
        {
            AvailableFilters = availableFilters.ToList();
            Model = model;
            Parent = parent;
            AddRuleCommand = new RelayCommand(p => Model.Rules.Add(new FilterRuleModel { FilterName = AvailableFilters.FirstOrDefault()?.Name }));
            RemoveRuleCommand = new RelayCommand(p => Model.Rules.Remove((FilterRuleModel)p));
        }

        public List<IFilterBy<TElement, TParameter, TValue>> AvailableFilters { get; }
        public FilterSetModel Model { get; }
        public FilterSetViewModel<TElement, TParameter, TValue> Parent { get; }
        public RelayCommand AddRuleCommand { get; }
        public RelayCommand RemoveRuleCommand { get; }

        public static FilterSetViewModel<TElement, TParameter, TValue> ConstructFilteringViewModel(IEnumerable<IFilterBy<TElement, TParameter, TValue>> availableFilters,
            FilterSetModel model, FilterSetViewModel<TElement, TParameter, TValue> parent)
        {
            return new FilterSetViewModel<TElement, TParameter, TValue>(availableFilters, model ?? new FilterSetModel(), parent);
        }

        public bool Passes(TElement element)
        {
            if (Parent != null && !Parent.Passes(element)) return false;
            return Model.Rules.All(rule =>
            {
                var filter = AvailableFilters.FirstOrDefault(f => f.Name == rule.FilterName);
                return filter == null || filter.Matches(element, (TValue)(object)rule.Value) == (rule.Criteria == FilterCriteria.Equal);
            });
        }
    }
}
