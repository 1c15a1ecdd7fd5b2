/*
 * Writes a drawing's contents to the console as an indented outline. dump stores the database's
 * top transaction in a field, then walks four symbol tables. dumpTable opens each record, and
 * dumpRecord prints the fields for that record's kind; for a block record it hands each entity to
 * dumpEntity. symbolName and every GetObject call reuse the stored transaction, so dump must be
 * the entry point and must run inside a transaction the caller has already started.
 */
using System;
using Teigha.DatabaseServices;

namespace OdReadExMgd
{
	/// <summary>
	/// Prints a drawing's contents, a line or block per item, each level indented one step further than
	/// its owner: the main header values, each symbol table with its records, and each entity of each
	/// block with its type, handle, layer and main properties. It reads through the transaction the
	/// caller has open.
	/// </summary>
	public class DbDumper
	{
		Transaction transaction;

		public void dump(Database database, int level)
		{
			// TopTransaction gives the innermost open transaction; it is kept for the helper
			// methods below.
			transaction = database.TransactionManager.TopTransaction;

			writeLine(level, "Header");
			writeLine(level + 1, "Current layer", symbolName(database.Clayer));
			writeLine(level + 1, "Insertion base", database.Insbase);
			writeLine(level + 1, "Linetype scale", database.Ltscale);
			writeLine(level + 1, "Text size", database.Textsize);

			dumpTable(database.LinetypeTableId, level);
			dumpTable(database.TextStyleTableId, level);
			dumpTable(database.LayerTableId, level);
			dumpTable(database.BlockTableId, level);
		}

		void dumpTable(ObjectId tableId, int level)
		{
			var table = (SymbolTable)transaction.GetObject(tableId, OpenMode.ForRead);
			// Prints the table's runtime type name followed by its handle in angle brackets.
			writeLine(level, String.Format("{0} <{1}>", table.GetType().Name, table.Handle));
			foreach (ObjectId id in table)
			{
				var record = (SymbolTableRecord)transaction.GetObject(id, OpenMode.ForRead);
				writeLine(level + 1, String.Format("{0} \"{1}\" <{2}>", record.GetType().Name, record.Name, record.Handle));
				dumpRecord(record, level + 2);
			}
		}

		void dumpRecord(SymbolTableRecord record, int level)
		{
			switch (record)
			{
				case LinetypeTableRecord linetype:
					writeLine(level, "Description", linetype.AsciiDescription);
					break;
				case TextStyleTableRecord style:
					writeLine(level, "Font file", style.FileName);
					writeLine(level, "Text size", style.TextSize);
					break;
				case LayerTableRecord layer:
					writeLine(level, "Color", layer.Color);
					writeLine(level, "Linetype", symbolName(layer.LinetypeObjectId));
					writeLine(level, "Off", layer.IsOff);
					writeLine(level, "Frozen", layer.IsFrozen);
					writeLine(level, "Locked", layer.IsLocked);
					break;
				case BlockTableRecord block:
					writeLine(level, "Origin", block.Origin);
					// Entities are printed at the same level as Origin, one step below the block
					// record's line.
					foreach (ObjectId id in block)
					{
						dumpEntity((Entity)transaction.GetObject(id, OpenMode.ForRead), level);
					}
					break;
			}
		}

		void dumpEntity(Entity entity, int level)
		{
			writeLine(level, String.Format("{0} <{1}>", entity.GetType().Name, entity.Handle));
			// The entity's properties go one level below its own line.
			level++;
			writeLine(level, "Layer", entity.Layer);
			writeLine(level, "Color", entity.Color);
			// Types other than Line, Circle and DBText print only their type and handle line,
			// layer and colour.
			switch (entity)
			{
				case Line line:
					writeLine(level, "Start point", line.StartPoint);
					writeLine(level, "End point", line.EndPoint);
					writeLine(level, "Length", line.Length);
					break;
				case Circle circle:
					writeLine(level, "Center", circle.Center);
					writeLine(level, "Radius", circle.Radius);
					writeLine(level, "Normal", circle.Normal);
					writeLine(level, "Circumference", circle.Circumference);
					break;
				case DBText text:
					writeLine(level, "Position", text.Position);
					writeLine(level, "Height", text.Height);
					writeLine(level, "Rotation", text.Rotation);
					writeLine(level, "Text", text.TextString);
					break;
			}
		}

		string symbolName(ObjectId id)
		{
			// A null id gives an empty string instead of an attempt to open a record.
			return id.IsNull ? "" : ((SymbolTableRecord)transaction.GetObject(id, OpenMode.ForRead)).Name;
		}

		static void writeLine(int level, string text)
		{
			// Each level adds two spaces, so level 3 prints six spaces before the text.
			Console.WriteLine("{0}{1}", new String(' ', 2 * level), text);
		}

		static void writeLine(int level, string name, object value)
		{
			// The name and colon are padded to 16 characters. For example, "Radius:" has 7
			// characters and is followed by 9 spaces before the value.
			Console.WriteLine("{0}{1,-16}{2}", new String(' ', 2 * level), name + ":", value);
		}
	}
}
