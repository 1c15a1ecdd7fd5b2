// Stands in for the toolkit's multiline style (Teigha.DatabaseServices.MlineStyle): the lines, caps and fill of a multiline.
using System;
using System.Linq;
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	/// <summary>A multiline style: its elements (lines at offsets), end caps and fill. A new style has square angles, no caps or fill and no elements; a reset one is the standard style, with lines at 0.5 and -0.5.</summary>
	public class MlineStyle : DBObject
	{
		public MlineStyle() : base(IntPtr.Zero, true)
		{
			Defaults();
		}

		public string Name { get; set; } = "";
		public string Description { get; set; }
		public double StartAngle { get; set; }
		public double EndAngle { get; set; }
		public bool ShowMiters { get; set; }
		public bool StartSquareCap { get; set; }
		public bool EndSquareCap { get; set; }
		public bool StartInnerArcs { get; set; }
		public bool EndInnerArcs { get; set; }
		public bool StartRoundCap { get; set; }
		public bool EndRoundCap { get; set; }
		public bool Filled { get; set; }
		public Color FillColor { get; set; }
		public MlineStyleElementCollection Elements { get; } = new MlineStyleElementCollection();

		/// <summary>The elements in the drawing file: offset, colour method, index, red, green, blue and linetype handle, split by ';' (in the working drawing, for a style in none yet).</summary>
		[Saved]
		internal string ElementData
		{
			get => SavedAttribute.Join(Elements.elements.Select(e => new double[] { e.Offset, (int)e.Color.ColorMethod, e.Color.ColorIndex, e.Color.Red, e.Color.Green, e.Color.Blue, e.LinetypeId.Handle.Value }));
			set
			{
				Elements.elements.Clear();
				foreach (double[] n in SavedAttribute.Split(value))
				{
					var method = (ColorMethod)(int)n[1];
					Color color = method == ColorMethod.ByColor ? Color.FromRgb((byte)n[3], (byte)n[4], (byte)n[5]) : Color.FromColorIndex(method, (short)n[2]);
					Elements.elements.Add(new MlineStyleElement(n[0], color, (Database ?? HostApplicationServices.WorkingDatabase).IdOf((long)n[6])));
				}
			}
		}

		/// <summary>Takes the other style's values and elements.</summary>
		public void Set(MlineStyle source, bool checkIfReferenced)
		{
			CopyFrom(source);
			Elements.elements.Clear();
			Elements.elements.AddRange(source.Elements.elements.Select(e => new MlineStyleElement(e.Offset, e.Color, e.LinetypeId)));
		}

		/// <summary>Back to the standard style: square angles, no caps or fill, lines at 0.5 and -0.5 by layer.</summary>
		public void Reset()
		{
			Defaults();
			Color byLayer = Color.FromColorIndex(ColorMethod.ByLayer, 256);
			Elements.elements.Add(new MlineStyleElement(0.5, byLayer, ObjectId.Null));
			Elements.elements.Add(new MlineStyleElement(-0.5, byLayer, ObjectId.Null));
		}

		void Defaults()
		{
			Description = "";
			StartAngle = EndAngle = Math.PI / 2;
			ShowMiters = StartSquareCap = EndSquareCap = StartInnerArcs = EndInnerArcs = StartRoundCap = EndRoundCap = Filled = false;
			FillColor = Color.FromColorIndex(ColorMethod.ByLayer, 256);
			Elements.elements.Clear();
		}
	}
}
