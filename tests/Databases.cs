using System;
using System.IO;
using DB;
using PB;
using Xunit;

// The database paths and the current folder are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Databases
{
	// Copies the database files that the build ships into a new folder and points DB and PB at
	// them, as the start does.
	public static string Copy()
	{
		string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		foreach (string file in new[] { "ysdb.dat", "data.pbd" })
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", file), Path.Combine(folder, file));
		DALBase.connectionString = DALBase.ProviderHead + folder + "\\ysdb.dat";
		DBConn.connectionString = DBConn.ProviderHead + folder + "\\data.pbd";
		return folder;
	}
}
