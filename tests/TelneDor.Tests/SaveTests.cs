/*
 * Round-trips CustomPrefs and nested arrays through the binary form and compares them as JSON. It
 * also checks that Load ignores a non-object and moves the ShowedControlsPopup flag out of
 * PlayerPrefs, checks the exact JSON escaping, and checks that a date validation outlasts its
 * detector.
 */
using System.IO;
using TelneDor.Core;
using UnityEngine;
using Xunit;

namespace TelneDor.Tests
{
    public class SaveTests
    {
        static void ClearPrefs()
        {
            // CustomPrefs keeps its values in a static instance that the tests share, so each test
            // clears it before relying on it.
            CustomPrefs.Instance.Ints.Clear();
            CustomPrefs.Instance.Floats.Clear();
            CustomPrefs.Instance.Strings.Clear();
        }

        static SaveArray ThroughBinary(SaveArray written)
        {
            // The writer and reader each get a fresh KeyStore, as a new stream needs; Position
            // goes back to 0 so reading starts at the first byte.
            MemoryStream stream = new MemoryStream();
            written.WriteBinary(new BinaryWriter(stream), new KeyStore());
            stream.Position = 0;
            SaveArray read = new SaveArray();
            read.ReadBinary(new BinaryReader(stream), new KeyStore());
            return read;
        }

        [Fact]
        public void CustomPrefsComeBackFromTheBinarySave()
        {
            ClearPrefs();
            CustomPrefs.SetInt("level", 3);
            // The same key as an int and as a float stays apart, and both are read back below.
            CustomPrefs.SetFloat("level", 0.5f);
            CustomPrefs.SetString("name", "Ann");
            SaveArray nested = new SaveArray();
            nested.Add(7);
            SaveArray written = new SaveArray();
            written.Add(CustomPrefs.Save());
            written.Add(nested);

            SaveArray read = ThroughBinary(written);
            Assert.Equal(written.ToJsonString(), read.ToJsonString());

            ClearPrefs();
            CustomPrefs.Load(read[0]);
            Assert.Equal(3, CustomPrefs.GetInt("level"));
            Assert.Equal(0.5f, CustomPrefs.GetFloat("level"));
            Assert.Equal("Ann", CustomPrefs.GetString("name"));

            // Values that can't be written, here empty slots, are left out of the counts too.
            SaveObject hole = new SaveObject();
            hole["none"] = null;
            SaveArray holes = new SaveArray();
            holes.Add(null);
            holes.Add(hole);
            // The null array slot and the object's null item both vanish, leaving one empty
            // object.
            Assert.Equal("[{}]", ThroughBinary(holes).ToJsonString());
        }

        [Fact]
        public void LoadSkipsNonObjectsAndMigratesTheControlsPopupFlag()
        {
            PlayerPrefs.SetString("ShowedControlsPopup", "1");
            ClearPrefs();
            CustomPrefs.Load("not an object");
            // A string is not an object, so Load does nothing and the flag is not copied.
            Assert.False(CustomPrefs.HasKey("ShowedControlsPopup"));

            CustomPrefs.Load(new SaveObject());
            // Loading an object that has no flag takes it from PlayerPrefs, where "1" becomes the
            // int 1.
            Assert.Equal(1, CustomPrefs.GetInt("ShowedControlsPopup"));

            CustomPrefs.SetInt("ShowedControlsPopup", 0);
            SaveValue save = CustomPrefs.Save();
            ClearPrefs();
            CustomPrefs.Load(save);
            // A saved 0 wins over the 1 still held in PlayerPrefs.
            Assert.Equal(0, CustomPrefs.GetInt("ShowedControlsPopup"));
        }

        [Fact]
        public void SaveArrayWritesJson()
        {
            SaveObject item = new SaveObject();
            item["n"] = 1;
            SaveArray nested = new SaveArray();
            nested.Add("say \"hi\"\n");
            SaveArray array = new SaveArray();
            array.Add(item);
            array.Add(nested);
            array.Add(-3);
            array.Add(0.25f);
            array.Add("x");
            Assert.Equal("[{\"n\":1},[\"say \\u0022hi\\u0022\\n\"],-3,0.25,\"x\"]", array.ToJsonString());
        }

        [Fact]
        public void DateIsChangedUntilValidatedAndTheValidationIsKept()
        {
            PlayerPrefs.SetString("AppDateTimeBoot", string.Empty);
            DateChangedDetector detector = new DateChangedDetector();
            // With an empty stored boot date, the date counts as changed.
            Assert.False(detector.IsDateSameSinceLastValidation());

            detector.ValidateDate();
            Assert.True(detector.IsDateSameSinceLastValidation());
            // A new detector agrees, so the validation is stored outside the instance.
            Assert.True(new DateChangedDetector().IsDateSameSinceLastValidation());
        }
    }
}
