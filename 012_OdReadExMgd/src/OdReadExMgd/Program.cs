/*
 * Reads the drawing file named by the first argument and dumps its contents to the console.
 * Activation comes first. Then services are started and the host application services are
 * installed. The database is read and made the working database, and the dump runs inside a
 * transaction.
 */
using System;

namespace OdReadExMgd
{
	class Program
	{
		static void Main(string[] args)
		{
			bool bResultSuccess = true;
			bool bNoWait = false;

			Teigha.Runtime.Services.odActivate(ActivationData.userInfo, ActivationData.userSignature);

			try
			{
				using (new Teigha.Runtime.Services())
				{
					Teigha.DatabaseServices.HostApplicationServices.Current = new ODASampleCommon.HostApplicationServicesExample();
					Console.WriteLine("\nOdReadExMgd developed using {0} ver {1}",
						Teigha.DatabaseServices.HostApplicationServices.Current.Product,
						Teigha.DatabaseServices.HostApplicationServices.Current.VersionString);

					if (args.Length < 1)
					{
						Console.WriteLine("\n\n\tusage: OdReadExMgd <filename> [-NoWait]");
						Console.WriteLine("\n\t-NoWait disables prompt of pressing ENTER at the end of execution.\n");

						Console.WriteLine("\nPress ENTER to continue...\n");
						Console.ReadLine();

						// Clearing the flag before returning skips the success message and the
						// closing prompt below.
						bResultSuccess = false;

						return;
					}

					// The flag is recognised only as the exact second argument, and any further
					// arguments are ignored.
					if (args.Length > 1 && args[1] == "-NoWait")
					{
						bNoWait = true;
					}

					using (var database = new Teigha.DatabaseServices.Database(false, false))
					{
						// FileShare.Read lets other processes keep reading the file while it is
						// open here.
						database.ReadDwgFile(args[0], System.IO.FileShare.Read, true, "");
						Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase = database;

						Console.WriteLine("File Version: {0}", database.OriginalFileVersion);

						using (var transaction = database.TransactionManager.StartTransaction())
						{
							var dumper = new DbDumper();
							dumper.dump(database, 0);

							transaction.Commit();
						}
					}
				}
			}
			catch (System.Exception e)
			{
				// Any exception suppresses the success message and the exit prompt, so the program
				// ends right after printing the error.
				bResultSuccess = false;
				Console.WriteLine("OdReadExMgd Error: " + e.Message);
			}

			if (bResultSuccess)
			{
				Console.WriteLine("\n\nOdReadExMgd Finished Successfully");
				Console.WriteLine("\n\n");

				if (!bNoWait)
				{
					Console.WriteLine("Press enter to exit.");
					Console.ReadLine();
				}
			}
		}
	}
}
