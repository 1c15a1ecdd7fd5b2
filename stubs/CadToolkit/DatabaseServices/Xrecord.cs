// Stands in for the toolkit's extended data record (Teigha.DatabaseServices.Xrecord).
using System;

namespace Teigha.DatabaseServices
{
	public partial class Xrecord : DBObject
	{
		public Xrecord() : base(IntPtr.Zero, true)
		{
		}

		public ResultBuffer Data { get; set; }
		public bool XlateReferences { get; set; } = true;
		public DuplicateRecordCloning MergeStyle { get; set; } = DuplicateRecordCloning.Ignore;
	}
}
