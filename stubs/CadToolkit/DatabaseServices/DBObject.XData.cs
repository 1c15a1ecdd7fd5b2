// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): extended data, open modes and annotation contexts, beside Database.cs.
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		readonly List<TypedValue> xdata = new List<TypedValue>();
		readonly List<ObjectContext> contexts = new List<ObjectContext>();

		/// <summary>
		/// All the object's extended data, one group per application (a 1001 value naming it, then its
		/// values); null when it has none. Setting it replaces the groups of the applications it names.
		/// </summary>
		public ResultBuffer XData
		{
			get => xdata.Count == 0 ? null : new ResultBuffer(xdata.ToArray());
			set
			{
				foreach (TypedValue[] group in Groups(value.AsArray()))
				{
					RemoveGroup((string)group[0].Value);
					if (group.Length > 1)
						xdata.AddRange(group);
				}
			}
		}

		/// <summary>The group of extended data of one application, or null.</summary>
		public ResultBuffer GetXDataForApplication(string applicationName)
		{
			TypedValue[] group = Groups(xdata).FirstOrDefault(g => g[0].Value.Equals(applicationName));
			return group == null ? null : new ResultBuffer(group);
		}

		public AnnotativeStates Annotative { get; set; }

		public void AddContext(ObjectContext context)
		{
			contexts.Add(context);
		}

		/// <summary>The stand-in hands out the objects themselves: opening for write or read again changes nothing.</summary>
		public void UpgradeOpen()
		{
		}

		public void DowngradeOpen()
		{
		}

		/// <summary>The extended data in the drawing file.</summary>
		[Saved]
		internal string SavedXData
		{
			get => xdata.Count == 0 ? null : ResultBuffer.Save(xdata);
			set
			{
				xdata.Clear();
				xdata.AddRange(ResultBuffer.Load(value));
			}
		}

		void RemoveGroup(string applicationName)
		{
			int start = xdata.FindIndex(v => v.TypeCode == 1001 && v.Value.Equals(applicationName));
			if (start < 0)
				return;
			int end = xdata.FindIndex(start + 1, v => v.TypeCode == 1001);
			xdata.RemoveRange(start, (end < 0 ? xdata.Count : end) - start);
		}

		static IEnumerable<TypedValue[]> Groups(IEnumerable<TypedValue> values)
		{
			var group = new List<TypedValue>();
			foreach (TypedValue value in values)
			{
				if (value.TypeCode == 1001 && group.Count > 0)
				{
					yield return group.ToArray();
					group.Clear();
				}
				group.Add(value);
			}
			if (group.Count > 0)
				yield return group.ToArray();
		}
	}
}
