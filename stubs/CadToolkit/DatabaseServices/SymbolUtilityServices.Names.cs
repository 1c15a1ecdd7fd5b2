// Stands in for the toolkit's symbol utilities (Teigha.DatabaseServices.SymbolUtilityServices): the rules of symbol names, and names of files and blocks.
using System;
using System.IO;
using System.Linq;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// An extended name (a drawing that allows them) has up to 255 characters, none of &lt;&gt;/\":;?*|,=`;
	/// a name of the earlier kind has up to 31 letters, digits, $, - and _. No name is empty. A drawing file
	/// is a .dwg or .dxf file, its block named after the file.
	/// </summary>
	public static partial class SymbolUtilityServices
	{
		const string ExtendedForbidden = "<>/\\\":;?*|,=`";

		public static string BlockModelSpaceName => BlockTableRecord.ModelSpace;
		public static string BlockPaperSpaceName => BlockTableRecord.PaperSpace;

		public static int GetMaxSymbolNameLength(bool isDefaultListBox, bool allowExtended) => allowExtended ? 255 : 31;

		public static bool IsCompatibilityMode(Database database)
		{
			if (database == null)
				throw new ArgumentNullException(nameof(database));
			return database.AllowExtendedNames;
		}

		public static Runtime.ErrorStatus ValidateCompatibleSymbolName(string name, bool isNewName, bool allowVerticalBar, bool allowExtended)
		{
			if (string.IsNullOrEmpty(name) || name.Any(c => !Allowed(c, allowVerticalBar, allowExtended)))
				return Runtime.ErrorStatus.InvalidInput;
			return name.Length > GetMaxSymbolNameLength(false, allowExtended) ? Runtime.ErrorStatus.NameTooLong : Runtime.ErrorStatus.OK;
		}

		public static void ValidateSymbolName(string name, bool allowVerticalBar) => Validate(name, allowVerticalBar, true);
		public static void ValidatePreExtendedSymbolName(string name, bool allowVerticalBar) => Validate(name, allowVerticalBar, false);

		/// <summary>The name with each character a name can't hold turned into '_'.</summary>
		public static string RepairSymbolName(string name, bool allowVerticalBar) => Repair(name, allowVerticalBar, true);
		public static string RepairPreExtendedSymbolName(string name, bool allowVerticalBar) => Repair(name, allowVerticalBar, false);

		/// <summary>The name without surrounding blanks, in capitals unless extended names are allowed.</summary>
		public static string PreValidateSymbolName(string name, bool allowExtended)
		{
			string trimmed = (name ?? "").Trim();
			return allowExtended ? trimmed : trimmed.ToUpperInvariant();
		}

		public static bool IsBlockLayoutName(string name) =>
			!string.IsNullOrEmpty(name) && (name.StartsWith(BlockPaperSpaceName, StringComparison.OrdinalIgnoreCase) || name.Equals(BlockModelSpaceName, StringComparison.OrdinalIgnoreCase));

		/// <summary>The name of a symbol that comes from an external reference: the reference's name, '|', the symbol's.</summary>
		public static string MakeDependentName(string xrefName, string symbolName) => xrefName + "|" + symbolName;

		/// <summary>The file's name less its folder, and less its extension when it is .dwg or .dxf.</summary>
		public static string GetBlockNameFromInsertPathName(string pathName)
		{
			string name = (pathName ?? "").Substring((pathName ?? "").LastIndexOfAny(new[] { '/', '\\' }) + 1);
			return IsDrawingFile(name) ? name.Substring(0, name.Length - 4) : name;
		}

		/// <summary>The file's name less its folder and less its extension when it is one of the extensions, split by ';' ("*" for any).</summary>
		public static string GetSymbolNameFromPathName(string pathName, string extensions)
		{
			string name = Path.GetFileName(pathName.Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar));
			string extension = Path.GetExtension(name).TrimStart('.');
			return Extensions(extensions).Any(e => e == "*" || e.Equals(extension, StringComparison.OrdinalIgnoreCase)) ? Path.GetFileNameWithoutExtension(name) : name;
		}

		/// <summary>The file of a symbol: the name when it ends in one of the extensions, else the name with the first of them; none without a name or an extension.</summary>
		public static string GetPathNameFromSymbolName(string symbolName, string extensions)
		{
			string[] list = Extensions(extensions);
			if (string.IsNullOrEmpty(symbolName) || list.Length == 0)
				return "";
			return list.Any(e => symbolName.EndsWith("." + e, StringComparison.OrdinalIgnoreCase)) ? symbolName : symbolName + "." + list[0];
		}

		/// <summary>The drawing file of a block: the name when it is a .dwg or .dxf file, else the name with .DWG.</summary>
		public static string GetInsertPathNameFromBlockName(string blockName) => IsDrawingFile(blockName) ? blockName : blockName + ".DWG";

		static bool IsDrawingFile(string name) =>
			name.EndsWith(".dwg", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".dxf", StringComparison.OrdinalIgnoreCase);

		static string[] Extensions(string extensions) =>
			(extensions ?? "").Split(';').Select(e => e.Trim()).Where(e => e.Length > 0).ToArray();

		static bool Allowed(char c, bool allowVerticalBar, bool allowExtended)
		{
			if (c == '|' && allowVerticalBar)
				return true;
			return allowExtended ? ExtendedForbidden.IndexOf(c) < 0 && !char.IsControl(c) : c < 128 && (char.IsLetterOrDigit(c) || c == '$' || c == '-' || c == '_');
		}

		static void Validate(string name, bool allowVerticalBar, bool allowExtended)
		{
			Runtime.ErrorStatus status = ValidateCompatibleSymbolName(name, false, allowVerticalBar, allowExtended);
			if (status != Runtime.ErrorStatus.OK)
				throw new Runtime.Exception(status);
		}

		static string Repair(string name, bool allowVerticalBar, bool allowExtended)
		{
			string repaired = new string((name ?? "").Select(c => Allowed(c, allowVerticalBar, allowExtended) ? c : '_').ToArray());
			return repaired.Length > GetMaxSymbolNameLength(false, allowExtended) ? repaired.Substring(0, GetMaxSymbolNameLength(false, allowExtended)) : repaired;
		}
	}
}
