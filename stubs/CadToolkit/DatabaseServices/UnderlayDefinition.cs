// Stands in for the toolkit's underlay definition (Teigha.DatabaseServices.UnderlayDefinition): the file an underlay shows, kept in a dictionary of its kind.
using System;

namespace Teigha.DatabaseServices
{
	public abstract class UnderlayDefinition : DBObject
	{
		protected internal UnderlayDefinition(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
		}

		public string SourceFileName { get; set; } = "";

		/// <summary>The key, in the named objects dictionary, of the dictionary holding definitions of the given kind.</summary>
		public static string GetDictionaryKey(Type definitionType)
		{
			if (definitionType == typeof(PdfDefinition))
				return "ACAD_PDFDEFINITIONS";
			if (definitionType == typeof(DgnDefinition))
				return "ACAD_DGNDEFINITIONS";
			throw new ArgumentException("Not an underlay definition type: " + definitionType, nameof(definitionType));
		}
	}
}
