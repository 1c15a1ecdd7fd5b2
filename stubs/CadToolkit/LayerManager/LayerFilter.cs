// Stands in for the drawing toolkit's layer filter (Teigha.LayerManager.LayerFilter): a filter and the filters nested in it.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Teigha.DatabaseServices;

namespace Teigha.LayerManager
{
	/// <summary>
	/// A filter lets a layer through when its expression holds for it: terms VARIABLE=="value" joined by
	/// AND, and such groups joined by OR; NAME (with * and ? wildcards), COLOR (the colour's index),
	/// LOCKED, OFF and FROZEN ("True" or "False") are known. A filter with no expression lets all through.
	/// </summary>
	public class LayerFilter
	{
		LayerFilterCollection nestedFilters;

		public LayerFilter()
		{
		}

		public string Name { get; set; } = "";
		public string FilterExpression { get; set; } = "";
		public LayerFilter Parent { get; internal set; }
		public virtual bool AllowDelete => true;
		public virtual bool AllowRename => true;
		public virtual bool AllowNested => true;
		public virtual bool IsIdFilter => false;
		public bool IsProxy => false;
		public bool DynamicallyGenerated => false;

		/// <summary>The filters nested in this one; the same collection each time.</summary>
		public LayerFilterCollection NestedFilters
		{
			get
			{
				if (nestedFilters == null)
					nestedFilters = new LayerFilterCollection(System.IntPtr.Zero, this);
				return nestedFilters;
			}
		}

		/// <summary>Filters of this one made from the drawing's contents; the stand-in makes none.</summary>
		public void GenerateNested()
		{
		}

		public bool CompareTo(LayerFilter other)
		{
			return other != null && other.GetType() == GetType() && other.Name == Name && other.FilterExpression == FilterExpression;
		}

		/// <summary>The expression as OR'ed groups of AND'ed terms; null when there is none.</summary>
		public AndExpression[] GetFilterExpressionTree()
		{
			if (string.IsNullOrWhiteSpace(FilterExpression))
				return null;
			return Regex.Split(FilterExpression, @"\s+OR\s+", RegexOptions.IgnoreCase)
				.Select(group => new AndExpression(Regex.Split(group, @"\s+AND\s+", RegexOptions.IgnoreCase).Select(Term).ToArray())).ToArray();
		}

		public virtual bool Filter(LayerTableRecord layer)
		{
			AndExpression[] groups = GetFilterExpressionTree();
			return groups == null || groups.Any(group => group.GetRelationalExpressions().All(term => Holds(term, layer)));
		}

		static RelationalExpression Term(string term)
		{
			Match match = Regex.Match(term.Trim(), "^([A-Za-z]+)\\s*==\\s*\"(.*)\"$");
			if (!match.Success)
				throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "Not a filter term: " + term);
			return new RelationalExpression(match.Groups[1].Value, match.Groups[2].Value);
		}

		static bool Holds(RelationalExpression term, LayerTableRecord layer)
		{
			switch (term.Variable.ToUpperInvariant())
			{
				case "NAME":
					return Regex.IsMatch(layer.Name, "^" + Regex.Escape(term.Constant).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
				case "COLOR":
					return layer.Color.ColorIndex.ToString() == term.Constant;
				case "LOCKED":
					return layer.IsLocked.ToString().Equals(term.Constant, StringComparison.OrdinalIgnoreCase);
				case "OFF":
					return layer.IsOff.ToString().Equals(term.Constant, StringComparison.OrdinalIgnoreCase);
				case "FROZEN":
					return layer.IsFrozen.ToString().Equals(term.Constant, StringComparison.OrdinalIgnoreCase);
				default:
					return false;
			}
		}
	}
}
