// Stands in for the toolkit's block (Teigha.DatabaseServices.BlockTableRecord): its settings, and the drawing of an external reference.
using System;
using System.IO;
using System.Linq;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// An external reference is a block with a PathName; once resolved it keeps the drawing read
	/// from that file (relative paths are taken from the host drawing's folder).
	/// </summary>
	public partial class BlockTableRecord
	{
		public string Comments { get; set; } = "";
		public UnitsValue Units { get; set; }
		public BlockScaling BlockScaling { get; set; }
		public bool Explodable { get; set; } = true;
		public bool IsFromOverlayReference { get; set; }
		public bool IsUnloaded { get; set; }
		public bool IsFromExternalReference => !String.IsNullOrEmpty(PathName);

		/// <summary>The stand-in makes no preview icons.</summary>
		public BinaryData PreviewIcon => null;
		public bool HasPreviewIcon => PreviewIcon != null;

		/// <summary>The stand-in keeps no block begin and end objects.</summary>
		public ObjectId BlockBeginId => ObjectId.Null;
		public ObjectId BlockEndId => ObjectId.Null;

		/// <summary>The same record: the stand-in keeps no erased entities in a block's list.</summary>
		public BlockTableRecord IncludingErased => this;

		/// <summary>The stand-in has no dynamic blocks, so there are no anonymous copies to bring up to date.</summary>
		public void UpdateAnonymousBlocks()
		{
		}

		/// <summary>The external reference's drawing, once resolved.</summary>
		internal Database XrefDatabase { get; set; }

		public Database GetXrefDatabase(bool includeUnresolved)
		{
			return XrefDatabase;
		}

		public XrefStatus XrefStatus
		{
			get
			{
				if (!IsFromExternalReference)
					return XrefStatus.NotAnXref;
				if (IsUnloaded)
					return XrefStatus.Unloaded;
				if (XrefDatabase != null)
					return XrefStatus.Resolved;
				return File.Exists(XrefPath) ? XrefStatus.Unresolved : XrefStatus.FileNotFound;
			}
		}

		string XrefPath => Path.IsPathRooted(PathName) || String.IsNullOrEmpty(Database.Filename) ? PathName : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Database.Filename)), PathName);

		/// <summary>Reads the external drawing when its file is there.</summary>
		internal void Resolve()
		{
			IsUnloaded = false;
			XrefDatabase = null;
			if (!File.Exists(XrefPath))
				return;
			var drawing = new Database(false, true);
			drawing.ReadDwgFile(XrefPath, FileShare.Read, true, "");
			XrefDatabase = drawing;
		}
	}
}
