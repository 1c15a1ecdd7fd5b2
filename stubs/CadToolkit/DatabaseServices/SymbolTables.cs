// Stands in for the drawing toolkit's symbol tables and their records.
using System;
using System.Collections;
using System.Collections.Generic;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A table of named records, in the order they were added; names match without regard to case.</summary>
	public abstract partial class SymbolTable : DBObject, IEnumerable<ObjectId>
	{
		readonly List<ObjectId> records = new List<ObjectId>();

		protected internal SymbolTable(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
		}

		public ObjectId this[string key]
		{
			get
			{
				foreach (ObjectId id in records)
					if (String.Equals(((SymbolTableRecord)ObjectId.Database.Find(id)).Name, key, StringComparison.OrdinalIgnoreCase))
						return id;
				throw new Runtime.Exception("\"" + key + "\" is not in the " + GetType().Name + ".");
			}
		}

		public ObjectId Add(SymbolTableRecord value)
		{
			return Take(value);
		}

		public bool Has(string key)
		{
			foreach (ObjectId id in records)
				if (String.Equals(((SymbolTableRecord)ObjectId.Database.Find(id)).Name, key, StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}

		internal override void Own(DBObject obj)
		{
			records.Add(obj.ObjectId);
		}

		public IEnumerator<ObjectId> GetEnumerator()
		{
			return records.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public abstract class SymbolTableRecord : DBObject
	{
		protected internal SymbolTableRecord(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
		}

		public string Name { get; set; }
	}

	public sealed class BlockTable : SymbolTable
	{
		public BlockTable() : base(IntPtr.Zero, true)
		{
		}
	}

	/// <summary>A block: its entities, in the order they were appended.</summary>
	public partial class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
	{
		public const string ModelSpace = "*Model_Space";
		public const string PaperSpace = "*Paper_Space";

		readonly List<ObjectId> entities = new List<ObjectId>();

		public BlockTableRecord() : base(IntPtr.Zero, true)
		{
		}

		public Point3d Origin { get; set; }

		public ObjectId AppendEntity(Entity entity)
		{
			return Take(entity);
		}

		internal override void Own(DBObject obj)
		{
			entities.Add(obj.ObjectId);
		}

		public BlockTableRecordEnumerator GetEnumerator()
		{
			return new BlockTableRecordEnumerator(entities);
		}

		IEnumerator<ObjectId> IEnumerable<ObjectId>.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public sealed partial class LayerTable : SymbolTable
	{
		public LayerTable() : base(IntPtr.Zero, true)
		{
		}
	}

	public partial class LayerTableRecord : SymbolTableRecord
	{
		public LayerTableRecord() : base(IntPtr.Zero, true)
		{
			Color = Color.FromColorIndex(ColorMethod.ByAci, 7);
		}

		public Color Color { get; set; }
		public ObjectId LinetypeObjectId { get; set; }
		public bool IsOff { get; set; }
		public bool IsFrozen { get; set; }
		public bool IsLocked { get; set; }
	}

	public sealed class LinetypeTable : SymbolTable
	{
		public LinetypeTable() : base(IntPtr.Zero, true)
		{
		}
	}

	public partial class LinetypeTableRecord : SymbolTableRecord
	{
		public LinetypeTableRecord() : base(IntPtr.Zero, true)
		{
		}

		public string AsciiDescription { get; set; }
	}

	public sealed class TextStyleTable : SymbolTable
	{
		public TextStyleTable() : base(IntPtr.Zero, true)
		{
		}
	}

	public partial class TextStyleTableRecord : SymbolTableRecord
	{
		public TextStyleTableRecord() : base(IntPtr.Zero, true)
		{
		}

		public string FileName { get; set; }
		public double TextSize { get; set; }
	}
}
