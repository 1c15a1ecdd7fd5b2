// Stands in for the toolkit's system variable access (Teigha.DatabaseServices.Utilities): the working drawing's header values by name.
using System;
using System.Reflection;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public static class Utilities
	{
		/// <summary>The value of the working drawing's header variable of that name, as one typed value; null when there is no working drawing.</summary>
		public static ResultBuffer GetSystemVariables(string name)
		{
			PropertyInfo variable = Variable(name);
			if (variable == null)
				return null;
			object value = variable.GetValue(HostApplicationServices.WorkingDatabase);
			return new ResultBuffer(new TypedValue(TypeCode(value), value));
		}

		/// <summary>Sets the working drawing's header variable of that name to the first value of the buffer.</summary>
		public static void SetSystemVariables(string name, ResultBuffer value)
		{
			PropertyInfo variable = Variable(name);
			if (variable == null || !variable.CanWrite)
				throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
			variable.SetValue(HostApplicationServices.WorkingDatabase, Convert.ChangeType(value.AsArray()[0].Value, variable.PropertyType));
		}

		static PropertyInfo Variable(string name)
		{
			Database database = HostApplicationServices.WorkingDatabase;
			if (database == null || database.IsDisposed)
				return null;
			return typeof(Database).GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
		}

		/// <summary>The group code of the value's kind: 290 a switch, 70 a whole number, 40 a real, 10 a point, 1 a text.</summary>
		static short TypeCode(object value)
		{
			switch (value)
			{
				case bool _:
					return 290;
				case short _:
				case int _:
					return 70;
				case double _:
					return 40;
				case Point3d _:
					return 10;
				default:
					return 1;
			}
		}
	}
}
