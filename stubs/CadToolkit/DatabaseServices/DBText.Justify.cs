// Stands in for the toolkit's text (Teigha.DatabaseServices.DBText): its justification, beside Entities.cs.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class DBText
	{
		public AttachmentPoint Justify { get; set; } = AttachmentPoint.BaseLeft;

		/// <summary>The point the text is justified on (unless it is left-justified on its base line, when Position counts).</summary>
		public Point3d AlignmentPoint { get; set; }

		public ObjectId TextStyleId { get; set; }
	}
}
