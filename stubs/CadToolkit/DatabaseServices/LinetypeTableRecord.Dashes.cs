// Stands in for the toolkit's linetype (Teigha.DatabaseServices.LinetypeTableRecord): its dashes and their shapes or texts.
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class LinetypeTableRecord
	{
		/// <summary>One dash of the pattern: its length and what is drawn on it.</summary>
		sealed class Dash
		{
			public double Length;
			public bool ShapeIsUcsOriented;
			public int ShapeNumber;
			public Vector2d ShapeOffset;
			public double ShapeRotation;
			public double ShapeScale = 1;
			public ObjectId ShapeStyle;
			public string Text = "";
		}

		readonly List<Dash> dashes = new List<Dash>();

		/// <summary>The linetype's description, as its AsciiDescription.</summary>
		public string Comments
		{
			get => AsciiDescription;
			set => AsciiDescription = value;
		}

		public bool IsScaledToFit { get; set; }
		public double PatternLength { get; set; }

		/// <summary>The number of dashes; setting it adds or drops dashes at the end.</summary>
		public int NumDashes
		{
			get => dashes.Count;
			set
			{
				while (dashes.Count < value)
					dashes.Add(new Dash());
				if (dashes.Count > value)
					dashes.RemoveRange(value, dashes.Count - value);
			}
		}

		public double DashLengthAt(int index) => dashes[index].Length;
		public void SetDashLengthAt(int index, double value) => dashes[index].Length = value;
		public bool ShapeIsUcsOrientedAt(int index) => dashes[index].ShapeIsUcsOriented;
		public void SetShapeIsUcsOrientedAt(int index, bool value) => dashes[index].ShapeIsUcsOriented = value;
		public int ShapeNumberAt(int index) => dashes[index].ShapeNumber;
		public void SetShapeNumberAt(int index, int value) => dashes[index].ShapeNumber = value;
		public Vector2d ShapeOffsetAt(int index) => dashes[index].ShapeOffset;
		public void SetShapeOffsetAt(int index, Vector2d value) => dashes[index].ShapeOffset = value;
		public double ShapeRotationAt(int index) => dashes[index].ShapeRotation;
		public void SetShapeRotationAt(int index, double value) => dashes[index].ShapeRotation = value;
		public double ShapeScaleAt(int index) => dashes[index].ShapeScale;
		public void SetShapeScaleAt(int index, double value) => dashes[index].ShapeScale = value;
		public ObjectId ShapeStyleAt(int index) => dashes[index].ShapeStyle;
		public void SetShapeStyleAt(int index, ObjectId value) => dashes[index].ShapeStyle = value;
		public string TextAt(int index) => dashes[index].Text;
		public void SetTextAt(int index, string value) => dashes[index].Text = value;
	}
}
