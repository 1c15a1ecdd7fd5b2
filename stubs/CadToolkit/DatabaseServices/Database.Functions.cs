// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): copies within it and out of it,
// class names, the header's dimension values, linetype files, purging and extents.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>The header's dimension values (those of the DIM variables), kept as a style of their own.</summary>
		readonly DimStyleTableRecord dimstyleData = new DimStyleTableRecord { Name = "*DIMSTYLE" };

		public string ClassDxfName(RXClass pClass)
		{
			return pClass.DxfName;
		}

		/// <summary>A new drawing whose model space holds copies of the objects, with the point as its base point.</summary>
		public Database Wblock(ObjectIdCollection outObjIds, Point3d basePoint)
		{
			var target = new Database(true, true) { Insbase = basePoint };
			var blocks = (BlockTable)target.Find(target.BlockTableId);
			WblockCloneObjects(outObjIds, blocks[BlockTableRecord.ModelSpace], new IdMapping(), DuplicateRecordCloning.Ignore, false);
			return target;
		}

		/// <summary>Copies the named block of the other drawing into a block of the new name here; answers its id.</summary>
		public ObjectId Insert(string sourceBlockName, string destinationBlockName, Database dataBase, bool preserveSourceDatabase)
		{
			var blocks = (BlockTable)Find(BlockTableId);
			var sourceBlock = (BlockTableRecord)dataBase.Find(((BlockTable)dataBase.Find(dataBase.BlockTableId))[sourceBlockName]);
			ObjectId blockId = blocks.Has(destinationBlockName) ? blocks[destinationBlockName] : blocks.Add(new BlockTableRecord { Name = destinationBlockName, Origin = sourceBlock.Origin });
			WblockCloneObjects(new ObjectIdCollection(sourceBlock.Cast<ObjectId>().ToArray()), blockId, new IdMapping(), DuplicateRecordCloning.Ignore, false);
			return blockId;
		}

		/// <summary>A copy of the header's dimension values.</summary>
		public DimStyleTableRecord GetDimstyleData()
		{
			var copy = new DimStyleTableRecord();
			copy.CopyFrom(dimstyleData);
			return copy;
		}

		public void SetDimstyleData(DimStyleTableRecord style)
		{
			dimstyleData.CopyFrom(style);
		}

		/// <summary>
		/// Adds the linetype of the name from a linetype file: its "*NAME,description" line and the
		/// pattern line after it ("A," then dash lengths; bracketed shapes and texts are left out).
		/// </summary>
		public void LoadLineTypeFile(string ltName, string fileName)
		{
			string[] lines = File.ReadAllLines(fileName);
			for (int i = 0; i + 1 < lines.Length; i++)
			{
				if (!lines[i].StartsWith("*"))
					continue;
				int comma = lines[i].IndexOf(',');
				string name = comma < 0 ? lines[i].Substring(1) : lines[i].Substring(1, comma - 1);
				if (!name.Trim().Equals(ltName, StringComparison.OrdinalIgnoreCase))
					continue;
				double[] dashes = lines[i + 1].Split(',').Skip(1).Select(d => d.Trim()).Where(d => !d.StartsWith("[") && !d.EndsWith("]") && d.Length > 0)
					.Select(d => Double.Parse(d, CultureInfo.InvariantCulture)).ToArray();
				var record = new LinetypeTableRecord { Name = name.Trim(), AsciiDescription = comma < 0 ? "" : lines[i].Substring(comma + 1) };
				record.NumDashes = dashes.Length;
				for (int k = 0; k < dashes.Length; k++)
					record.SetDashLengthAt(k, dashes[k]);
				record.PatternLength = dashes.Sum(Math.Abs);
				((LinetypeTable)Find(LinetypeTableId)).Add(record);
				return;
			}
			throw new Runtime.Exception("eUndefinedLineType: " + ltName + " is not in " + fileName + ".");
		}

		/// <summary>
		/// Leaves in the list only the ids that nothing refers to, so they could be erased: not a record
		/// the drawing always has (layer 0, linetypes ByBlock, ByLayer and Continuous, style Standard, a
		/// name starting with '*'), nor one that an object or the header names by id.
		/// </summary>
		public void Purge(ObjectIdCollection ids)
		{
			var used = new HashSet<ObjectId>();
			foreach (object holder in Objects.Cast<object>().Concat(new object[] { this }))
				foreach (PropertyInfo property in DwgFile.Saved(holder.GetType()).Where(p => p.PropertyType == typeof(ObjectId)))
					used.Add((ObjectId)property.GetValue(holder));
			string[] always = { "0", "ByBlock", "ByLayer", "Continuous", "Standard" };
			foreach (ObjectId id in ids.Cast<ObjectId>().ToArray())
			{
				string name = (Find(id) as SymbolTableRecord)?.Name ?? "";
				if (used.Contains(id) || name.StartsWith("*") || always.Contains(name, StringComparer.OrdinalIgnoreCase))
					ids.Remove(id);
			}
		}

		/// <summary>Extmin and Extmax are worked out from the entities whenever they are read, so they are up to date already.</summary>
		public void UpdateExt(bool bBestFit)
		{
		}
	}
}
