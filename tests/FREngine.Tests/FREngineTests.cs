using System;
using System.Collections.Generic;
using System.IO;
using FREngine;
using Xunit;

namespace FREngine.Tests
{
    public class FREngineTests
    {
        private const int ClassNotLicensed = unchecked((int) 0x80040112);

        [Fact]
        public void OutprocLoader_InitializeEngine_IsRefusedWithALicenceError()
        {
            IEngineLoader loader = new OutprocLoaderClass();

            var error = Assert.ThrowsAny<Exception>(() => loader.InitializeEngine("project", "licence", "password", "", "", false));

            Assert.Equal(ClassNotLicensed, error.HResult);
        }

        [Fact]
        public void PredefinedLanguages_ForeachYieldsLanguagesWithTheirNames()
        {
            IEngine engine = StandInEngine.Create();
            var names = new List<string>();

            foreach (IPredefinedLanguage language in engine.PredefinedLanguages)
            {
                Assert.Equal(LanguageCategoryEnum.LC_CoreLanguage, language.LanguageCategory);
                names.Add(language.InternalName);
            }

            Assert.Contains("English", names);
        }

        [Fact]
        public void Document_OpensAnImageByANonAsciiPathAndGivesItsTextBack()
        {
            IEngine engine = StandInEngine.Create();
            string path = Path.Combine(Path.GetTempPath(), "Démo ü " + Guid.NewGuid() + ".tif");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Demo.tif"), path);
            FRDocument document = engine.CreateFRDocument();
            try
            {
                document.AddImageFile(path, null, null);
                document.Process(null);

                IParagraph first = document.Pages[0].Layout.Blocks[0].GetAsTextBlock().Text.Paragraphs[0];
                Assert.Equal("Recognized text processing The quick brown fox jumps over the lazy dog Zqxvw Jkrmtb", first.Text);
            }
            finally
            {
                document.Close();
                File.Delete(path);
            }
        }
    }
}
