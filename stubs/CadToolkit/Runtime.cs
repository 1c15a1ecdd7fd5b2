// Stands in for the drawing toolkit's runtime (Teigha.Runtime): activation, wrappers, its exception.
using System;

namespace Teigha.Runtime
{
	/// <summary>The toolkit's services. No activation key exists, so they never start.</summary>
	public sealed partial class Services : IDisposable
	{
		static string userInfo, userSignature;

		public static void odActivate(string userInfo, string userSignature)
		{
			Services.userInfo = userInfo;
			Services.userSignature = userSignature;
		}

		public Services()
		{
			throw new Exception("The drawing toolkit is not activated.");
		}

		public void Dispose()
		{
		}
	}

	/// <summary>The error the toolkit throws.</summary>
	public partial class Exception : System.Exception
	{
		public Exception(string message) : base(message)
		{
		}
	}

	/// <summary>Base of every toolkit object; a stand-in object has no native pointer (IntPtr.Zero) and nothing native to delete.</summary>
	public abstract class DisposableWrapper : IDisposable
	{
		protected DisposableWrapper(IntPtr unmanagedPointer, bool autoDelete)
		{
			UnmanagedObject = unmanagedPointer;
			AutoDelete = autoDelete;
		}

		public IntPtr UnmanagedObject { get; }

		/// <summary>Whether the wrapper's object is its own (a new object no transaction holds) rather than the database's or a transaction's.</summary>
		public bool AutoDelete { get; internal set; }

		public void Dispose()
		{
			Dispose(true);
			IsDisposed = true;
		}

		public bool IsDisposed { get; private set; }

		protected virtual void Dispose(bool disposing)
		{
		}
	}

	public abstract partial class RXObject : DisposableWrapper
	{
		protected internal RXObject(IntPtr unmanagedObjPtr, bool autoDelete) : base(unmanagedObjPtr, autoDelete)
		{
		}
	}

	/// <summary>Names the native class a managed class wraps.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class WrapperAttribute : Attribute
	{
		public WrapperAttribute(string unmanagedName)
		{
			UnmanagedName = unmanagedName;
		}

		public string UnmanagedName { get; }
	}
}
