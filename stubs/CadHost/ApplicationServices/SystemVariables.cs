// Stands in for the CAD application's system variables: their table, with the host's defaults.
using System;
using System.Collections.Generic;

namespace IntelliCAD.ApplicationServices
{
	static class SystemVariables
	{
		/// <summary>
		/// The identity values (_VENDORNAME, _PRODUCT, ICADVER) are those of the host that the plug-ins'
		/// version gates name, since this host stands in for it.
		/// </summary>
		internal static readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
		{
			{ "_VENDORNAME", "Cad Manufacturing Solutions" },
			{ "_PRODUCT", "CMS IntelliCAD" },
			{ "ICADVER", "14.0" },
			{ "LUPREC", (short)4 },
			{ "CMLEADERSTYLE", "Standard" },
			{ "eToolBoxState", (short)1 },
		};
	}
}
