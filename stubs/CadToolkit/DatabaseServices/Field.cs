// Stands in for the toolkit's field (Teigha.DatabaseServices.Field): a code and its named data.
using System;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public partial class Field : DBObject
	{
		readonly Dictionary<string, object> data = new Dictionary<string, object>();

		public Field() : base(IntPtr.Zero, true)
		{
		}

		public string FieldCode { get; private set; } = "";

		public void SetFieldCode(string fieldCode)
		{
			FieldCode = fieldCode;
		}

		public void SetData(string key, object data)
		{
			this.data[key] = data;
		}

		public object GetData(string key)
		{
			return data[key];
		}
	}
}
