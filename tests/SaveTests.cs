/*
 * Checks the save file in a fresh temporary folder: a missing file gives default data, save then
 * load restores changed SaveData values, a failed save keeps the earlier file, and a file holding
 * another serialized type is refused. SaveData is static and shared across tests, which is why the
 * assembly attribute below runs every test class one at a time.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
	[Fact]
	public void SaveLoadRoundTripAndBinder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "save-" + Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		string file = Path.Combine(dir, "save.bf");

		// No file exists yet at this path, so Load gives the defaults: 66 level entries and 12
		// hearts.
		SaveLoad.Load(file);
		Assert.Equal(66, SaveData.saveCounts.Count);
		Assert.Equal(12, SaveData.saveHearts);

		SaveData.scoreLevel = 7; SaveData.isG1Unlock = true; SaveData.saveCounts[3] = 4; SaveData.saveTimes[3] = 2.5f; SaveData.saveCyg[3] = 2;
		SaveLoad.Save(file);
		SaveData.scoreLevel = 0; SaveData.isG1Unlock = false; SaveData.saveCounts[3] = 0; SaveData.saveTimes[3] = 0; SaveData.saveCyg[3] = 0;
		SaveLoad.Load(file);
		Assert.Equal(7, SaveData.scoreLevel);
		Assert.True(SaveData.isG1Unlock);
		Assert.Equal((4, 2.5f, 2), (SaveData.saveCounts[3], SaveData.saveTimes[3], SaveData.saveCyg[3]));

		// A save that fails leaves the last one whole.
		SaveData.saveCyg.RemoveAt(65);
		// Removing the last entry leaves 65 items, which makes Save throw; the reload still shows
		// the 7 saved earlier.
		Assert.ThrowsAny<System.Exception>(() => SaveLoad.Save(file));
		SaveLoad.Load(file);
		Assert.Equal(7, SaveData.scoreLevel);

		// A List<int> written with BinaryFormatter is well formed but is not the save's type, and
		// Load must refuse it with SerializationException.
		using (Stream s = File.Create(file)) new BinaryFormatter().Serialize(s, new System.Collections.Generic.List<int> { 1 });
		Assert.Throws<SerializationException>(() => SaveLoad.Load(file));
	}
}
