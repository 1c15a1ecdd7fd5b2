// Stands in for the drawing toolkit's database (Teigha.DatabaseServices): objects kept in memory by handle.
using System;
using System.Collections.Generic;
using System.IO;
using Teigha.Colors;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public enum DwgVersion
	{
		Current,
		AC1021,
		AC1024,
		AC1027,
		AC1032,
		AC1015,
		AC1800,
		Newest
	}

	public enum OpenMode
	{
		ForRead,
		ForWrite,
		ForNotify
	}

	public partial struct Handle
	{
		public Handle(long value)
		{
			Value = value;
		}

		public long Value { get; }

		public override string ToString()
		{
			return Value.ToString("X");
		}

		public static bool operator ==(Handle a, Handle b)
		{
			return a.Value == b.Value;
		}

		public static bool operator !=(Handle a, Handle b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Handle other && this == other;
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}
	}

	/// <summary>An object's identity: its database and its handle.</summary>
	public partial struct ObjectId
	{
		internal ObjectId(Database database, long handle)
		{
			Database = database;
			Handle = new Handle(handle);
		}

		public Database Database { get; }
		public Handle Handle { get; }

		public bool IsNull => Database == null;
	}

	/// <summary>
	/// A drawing: every object under its handle (given in increasing order), the symbol tables, and the
	/// header values. A new database built as a default drawing holds layer "0", the linetypes ByBlock,
	/// ByLayer and Continuous, text style Standard, model space and paper space.
	/// </summary>
	public partial class Database : DisposableWrapper
	{
		readonly SortedDictionary<long, DBObject> objects = new SortedDictionary<long, DBObject>();
		readonly Dictionary<Type, ObjectId> tables = new Dictionary<Type, ObjectId>();
		long nextHandle = 1;

		public Database(bool buildDefaultDrawing, bool noDocument) : base(IntPtr.Zero, true)
		{
			TransactionManager = new TransactionManager();
			OriginalFileVersion = DwgVersion.Current;
			Insbase = new Point3d(0, 0, 0);
			Ltscale = 1;
			Textsize = 0.2;
			if (!buildDefaultDrawing)
				return;

			var linetypes = AddTable(new LinetypeTable());
			linetypes.Add(new LinetypeTableRecord { Name = "ByBlock" });
			linetypes.Add(new LinetypeTableRecord { Name = "ByLayer" });
			ObjectId continuous = linetypes.Add(new LinetypeTableRecord { Name = "Continuous", AsciiDescription = "Solid line" });
			Textstyle = AddTable(new TextStyleTable()).Add(new TextStyleTableRecord { Name = "Standard", FileName = "txt" });
			Clayer = AddTable(new LayerTable()).Add(new LayerTableRecord { Name = "0", Color = Color.FromColorIndex(ColorMethod.ByAci, 7), LinetypeObjectId = continuous });
			var blocks = AddTable(new BlockTable());
			blocks.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
			blocks.Add(new BlockTableRecord { Name = BlockTableRecord.PaperSpace });
			Dimstyle = ((DimStyleTable)Find(DimStyleTableId)).Add(new DimStyleTableRecord { Name = "Standard" });
		}

		public TransactionManager TransactionManager { get; }
		public DwgVersion OriginalFileVersion { get; private set; }

		public ObjectId BlockTableId => TableId(typeof(BlockTable));
		public ObjectId LayerTableId => TableId(typeof(LayerTable));
		public ObjectId LinetypeTableId => TableId(typeof(LinetypeTable));
		public ObjectId TextStyleTableId => TableId(typeof(TextStyleTable));

		// Header values.
		public ObjectId Clayer { get; set; }
		public Point3d Insbase { get; set; }
		public double Ltscale { get; set; }
		public double Textsize { get; set; }

		/// <summary>Replaces this database's contents with the drawing in the file.</summary>
		public void ReadDwgFile(string fileName, FileShare fileSharing, bool allowCPConversion, string password)
		{
			objects.Clear();
			tables.Clear();
			nextHandle = 1;
			OriginalFileVersion = DwgFile.Read(this, fileName);
			Filename = fileName;
			DwgFileOpened?.Invoke(this, new DatabaseIOEventArgs(fileName));
		}

		public void SaveAs(string fileName, DwgVersion version)
		{
			BeginSave?.Invoke(this, new DatabaseIOEventArgs(fileName));
			DwgFile.Write(this, fileName, version);
			Filename = fileName;
			SaveComplete?.Invoke(this, new DatabaseIOEventArgs(fileName));
		}

		internal IEnumerable<DBObject> Objects => objects.Values;

		internal DBObject Find(ObjectId id)
		{
			return objects[id.Handle.Value];
		}

		internal ObjectId IdOf(long handle)
		{
			return handle == 0 ? default(ObjectId) : new ObjectId(this, handle);
		}

		/// <summary>Takes an object in under the next handle, or under the given one when read from a file.</summary>
		internal ObjectId Add(DBObject obj, ObjectId owner, long handle = 0)
		{
			if (handle == 0)
				handle = nextHandle;
			nextHandle = Math.Max(nextHandle, handle + 1);
			obj.ObjectId = new ObjectId(this, handle);
			obj.OwnerId = owner;
			objects[handle] = obj;
			TransactionManager.TopTransaction?.Added.Add(obj);
			if (obj is SymbolTable)
				tables[obj.GetType()] = obj.ObjectId;
			return obj.ObjectId;
		}

		T AddTable<T>(T table) where T : SymbolTable
		{
			Add(table, default(ObjectId));
			return table;
		}

		ObjectId TableId(Type type)
		{
			return tables.TryGetValue(type, out ObjectId id) ? id : default(ObjectId);
		}
	}

	/// <summary>An object of a database; it knows its id, handle and owner once added.</summary>
	public abstract partial class DBObject : GraphicsInterface.Drawable
	{
		protected internal DBObject(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
		}

		public ObjectId ObjectId { get; internal set; }
		public ObjectId OwnerId { get; internal set; }
		public Handle Handle => ObjectId.Handle;

		/// <summary>Adds a new object to this one's database, owned by this one.</summary>
		internal ObjectId Take(DBObject obj)
		{
			ObjectId.Database.Add(obj, ObjectId);
			Own(obj);
			obj.Joined();
			ObjectId.Database.RaiseObjectAppended(obj);
			return obj.ObjectId;
		}

		/// <summary>Takes in an object this one owns (a table's record, a block's entity).</summary>
		internal virtual void Own(DBObject obj)
		{
		}
	}

	/// <summary>The application's services to the toolkit.</summary>
	public abstract partial class HostApplicationServices
	{
		public static HostApplicationServices Current { get; set; }
		public static Database WorkingDatabase { get; set; }

		public abstract string Product { get; }
		public abstract string VersionString { get; }

		/// <summary>The file's full path: as named (from the current folder), else beside the database's drawing.</summary>
		public virtual string FindFile(string fileName, Database database, FindFileHint hint)
		{
			if (File.Exists(fileName))
				return Path.GetFullPath(fileName);
			string folder = String.IsNullOrEmpty(database?.Filename) ? null : Path.GetDirectoryName(Path.GetFullPath(database.Filename));
			if (folder != null && File.Exists(Path.Combine(folder, fileName)))
				return Path.Combine(folder, fileName);
			throw new FileNotFoundException("eFileNotFound: " + fileName, fileName);
		}
	}
}
