// Stands in for the CAD application's system variables: their table, with the host's defaults.
using System;
using System.Collections.Generic;

namespace IntelliCAD.ApplicationServices
{
	static class SystemVariables
	{
		/// <summary>
		/// The identity values (_VENDORNAME, _PRODUCT, ICADVER) are those of the host that the plug-ins'
		/// version gates name, since this host stands in for it. A variable that the drawing holds is
		/// read from the active drawing's header.
		/// </summary>
		internal static readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
		{
			{ "_VENDORNAME", "Cad Manufacturing Solutions" },
			{ "_PRODUCT", "CMS IntelliCAD" },
			{ "ICADVER", "14.0" },
			{ "LUPREC", (short)4 },
			{ "TILEMODE", new Func<object>(() => (short)(Core.Application.DocumentManager.MdiActiveDocument.Database.TileMode ? 1 : 0)) },
			{ "VIEWCTR", new Teigha.Geometry.Point3d(0, 0, 0) },
			{ "VIEWSIZE", 10.0 },
			{ "CMLEADERSTYLE", "Standard" },
			{ "eToolBoxState", (short)1 },
		};
	}
}
