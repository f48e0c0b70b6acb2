using System;
using Microsoft.Xna.Framework.GamerServices;
using EasyStorage;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace StarAttack
{
	public class SaveLoadManager
	{
		// A strongly typed property representing our storage device.
		public static IAsyncSaveDevice SaveDevice;

		// A platform independant method for popping up the storage device selector.
		public static void PromptMe() {
			
			// instantiate the SaveDevice
			SaveDevice = new SharedSaveDevice();

			// add the device to our Components. Needed so two are storage devices
			// do not need to be selected when saving and loading
			StarGame.GetInstance().Components.Add((SharedSaveDevice)SaveDevice);

			//make sure we do not go to NO device after the device is set. could	
			//happen from someone disconnecting their memory card or HDD
			SaveDevice.DeviceSelectorCanceled += (s, e) => e.Response = SaveDeviceEventResponse.Force;
			SaveDevice.DeviceDisconnected += (s, e) => e.Response = SaveDeviceEventResponse.Force;

			// Prompt for a device
			SaveDevice.PromptForDevice();

			// Subscribed after PromptForDevice, so a selection raised synchronously by that call
			// would not reach this handler.
			SaveDevice.DeviceSelected += 
			(s, e) => { SaveDevice = s as IAsyncSaveDevice; };
		}

		/// <summary>
		/// Returns a default SaveGameHDD when the device is not ready, the file is missing or
		/// reading fails; errors are only written to the console.
		/// </summary>
		public static SaveGameHDD Load()
		{
			// Always make sure the device is ready before attempting to access it. 
			// This avoids any Guide-related errors.
            var l = new SaveGameHDD();
			// Also catches a NullReferenceException when PromptMe has not run yet and SaveDevice
			// is null.
			try {
				if (SaveDevice.IsReady) {
					if (SaveDevice.FileExists(SaveLoadManager.containerName, SaveLoadManager.fileName_options))
					{
						// Note: container name/file name may be hard coded.
						SaveDevice.Load(SaveLoadManager.containerName,
											 SaveLoadManager.fileName_options, (stream) => {
							using (StreamReader sr = new StreamReader(stream)) {
								XmlSerializer xs = new XmlSerializer(typeof(SaveGameHDD));
								// DTD processing is prohibited so the file cannot pull in external
								// entities while being parsed.
								l = (SaveGameHDD)xs.Deserialize(XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
							}

						});
					}
				} else {
					Misc.Log("Can not load: Device is not ready");
				}
			} catch (Exception ex) {
				Console.WriteLine(ex);
			}
            return l;
		}

		/// <summary>
		/// Writes asynchronously; exceptions thrown later inside the callback are not caught by
		/// this try block.
		/// </summary>
		public static void Save(SaveGameHDD l)
		{
			// Always make sure the device is ready before attempting to access it. 
			// This avoids any Guide-related errors.
			try {
				if (SaveDevice.IsReady) {

					// Note: Containers may be slightly more complex in real-world apps.
					SaveDevice.SaveAsync(SaveLoadManager.containerName, SaveLoadManager.fileName_options, (stream) => {
						using (StreamWriter sw = new StreamWriter(stream)) {
							XmlSerializer xs = new XmlSerializer(typeof(SaveGameHDD));

							// Serializes straight into the stream, so the StreamWriter only serves
							// to close the stream when disposed.
							xs.Serialize(stream, l);
						}
					});
				} else {
                    Misc.Log("Can not save: Device is not ready");
                }
			} catch (Exception ex) {
				Console.WriteLine(ex);
			}
		}


		/// <summary>
		/// Falls back to RecordTable.rt when nothing can be loaded.
		/// </summary>
		public static RecordTable LoadScore()
		{
            RecordTable l = RecordTable.rt;
			try {
				if (SaveDevice.IsReady) {
					if (SaveDevice.FileExists(SaveLoadManager.containerName, SaveLoadManager.fileName_score)) {
						// Note: container name/file name may be hard coded.
						SaveDevice.Load(SaveLoadManager.containerName,
											 SaveLoadManager.fileName_score, (stream) => {
							using (StreamReader sr = new StreamReader(stream)) {
								XmlSerializer xs = new XmlSerializer(typeof(RecordTable));
								l = (RecordTable)xs.Deserialize(XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
							}
						});
					}
				} else {
                    Misc.Log("Can not load: Device is not ready");
				}
			} catch (Exception ex) {
				Console.WriteLine(ex);
			}
            return l;
		}

		public static void SaveScore(RecordTable l)
		{
			// Always make sure the device is ready before attempting to access it. 
			// This avoids any Guide-related errors.
			try {
				if (SaveDevice.IsReady) {

					// Note: Containers may be slightly more complex in real-world apps.
					SaveDevice.SaveAsync(SaveLoadManager.containerName, SaveLoadManager.fileName_score, (stream) => {
						using (StreamWriter sw = new StreamWriter(stream)) {
							XmlSerializer xs = new XmlSerializer(typeof(RecordTable));

							xs.Serialize(stream, l);
						}
					});
				} else {
                    Misc.Log("Can not save: Device is not ready");
				}
			} catch (Exception ex) {
				Console.WriteLine(ex);
			}
		}

		// Note: Filenames may be hard coded.
		public static string fileName_options = "Steam_and_Metal_Options";
		/// <summary>
		/// Changing these names makes saves written under the old names invisible to Load and
		/// LoadScore.
		/// </summary>
		public static string fileName_score = "Steam_and_Metal_Score";
        public static string containerName = "Steam_and_Metal_Save";
	}
}
