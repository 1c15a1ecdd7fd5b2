// Stands in for the toolkit's overrules (Teigha.Runtime.Overrule): the registered overrules, by class, in order.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.Runtime
{
	/// <summary>
	/// An overrule applies to objects of the class it was added for while Overruling is on; one that
	/// has set a custom filter applies only where its IsApplicable says so.
	/// </summary>
	public abstract class Overrule : RXObject
	{
		static readonly List<KeyValuePair<RXClass, Overrule>> registered = new List<KeyValuePair<RXClass, Overrule>>();
		bool customFilter;

		protected Overrule() : base(IntPtr.Zero, true)
		{
		}

		public static bool Overruling { get; set; }

		public static void AddOverrule(RXClass targetClass, Overrule overrule, bool bAddAtLast)
		{
			registered.Insert(bAddAtLast ? registered.Count : 0, new KeyValuePair<RXClass, Overrule>(targetClass, overrule));
		}

		public static void RemoveOverrule(RXClass targetClass, Overrule overrule)
		{
			registered.RemoveAll(entry => entry.Key == targetClass && entry.Value == overrule);
		}

		public void SetCustomFilter()
		{
			customFilter = true;
		}

		public virtual bool IsApplicable(RXObject overruledSubject)
		{
			return true;
		}

		/// <summary>The overrules of type T that apply to the object now, first to last.</summary>
		internal static List<T> For<T>(RXObject subject) where T : Overrule
		{
			RXClass subjectClass = GetClass(subject.GetType());
			return !Overruling ? new List<T>() : registered
				.Where(entry => entry.Value is T && subjectClass.IsDerivedFrom(entry.Key) && (!entry.Value.customFilter || entry.Value.IsApplicable(subject)))
				.Select(entry => (T)entry.Value).ToList();
		}
	}
}
