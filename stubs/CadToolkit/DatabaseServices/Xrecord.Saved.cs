// Stands in for the toolkit's extended data record (Teigha.DatabaseServices.Xrecord): its data in the drawing file, beside Xrecord.cs.
namespace Teigha.DatabaseServices
{
	public partial class Xrecord
	{
		[Saved]
		internal string SavedData
		{
			get => Data == null ? null : ResultBuffer.Save(Data.AsArray());
			set => Data = new ResultBuffer(new System.Collections.Generic.List<TypedValue>(ResultBuffer.Load(value)).ToArray());
		}
	}
}
