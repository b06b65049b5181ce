/*
 * Tests for the FREngine binding: loader licensing, a managed callback passed as a COM object, the
 * predefined language list, and document processing with events. Apart from the loader test, each
 * test takes its engine from StandInEngine.Create, so none of them goes through a licensed
 * InitializeEngine. The callback test works with raw pointers and private binding members
 * (__Instance, __CreateInstance and a delegate type found by name), so it depends on how the
 * binding lays out its wrappers. The document tests check the order of page and progress events,
 * resuming after a cancel, and that a throwing handler does not stop processing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using FREngine;
using Xunit;

namespace FREngine.Tests
{
    public class FREngineTests
    {
        /// <summary>
        /// CLASS_E_NOTLICENSED; the cast is unchecked because the value is above int.MaxValue.
        /// </summary>
        private const int ClassNotLicensed = unchecked((int) 0x80040112);

        [Fact]
        public void OutprocLoader_InitializeEngine_IsRefusedWithALicenceError()
        {
            IEngineLoader loader = new OutprocLoaderClass();

            // The arguments are placeholders; the call is expected to fail whatever they are.
            var error = Assert.ThrowsAny<Exception>(() => loader.InitializeEngine("project", "licence", "password", "", "", false));

            Assert.Equal(ClassNotLicensed, error.HResult);
        }

        private sealed class PasswordCallback : IImagePasswordCallback
        {
            /// <summary>
            /// Marks the answer as valid and returns a different password for owner and user
            /// requests, so the test can tell which one was asked for.
            /// </summary>
            public override string GetPassword(bool OwnerNeeded, ref bool IsResultValid)
            {
                IsResultValid = true;
                return OwnerNeeded ? "owner" : "user";
            }
        }

        [Fact]
        public unsafe void ImagePasswordCallback_HandsItselfOutFromQueryInterfaceAndGivesTheEngineItsPassword()
        {
            var callback = new PasswordCallback();
            // The private __Instance property holds the address of the native object that backs
            // the managed callback.
            var native = (IntPtr) typeof(IImagePasswordCallback).GetProperty("__Instance", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(callback);
            // Slot 0 called the way the binding calls QueryInterface on the engine's objects.
            var queryInterfaceType = typeof(IImagePasswordCallback).Assembly.GetType("FREngine.Delegates.Func_int_IntPtr_Guid_IntPtr");
            // The first pointer-sized word of a COM object points to its vtable, and vtable slot 0
            // is QueryInterface.
            var queryInterface = Marshal.GetDelegateForFunctionPointer((*(IntPtr**) native)[0], queryInterfaceType);
            IntPtr result = IntPtr.Zero;

            // The GUID is IID_IUnknown; a return of 0 is S_OK, and the object hands back its own
            // pointer.
            Assert.Equal(0, queryInterface.DynamicInvoke(native, new Guid("00000000-0000-0000-C000-000000000046"), new IntPtr(&result)));
            Assert.Equal(native, result);

            var create = typeof(IImagePasswordCallback).GetMethod("__CreateInstance", BindingFlags.NonPublic | BindingFlags.Static,
                null, new[] { typeof(IntPtr), typeof(bool) }, null);
            // Wraps the raw pointer the way the binding wraps objects it gets from native code.
            var asTheEngineSeesIt = (IImagePasswordCallback) create.Invoke(null, new object[] { result, false });
            bool valid = false;
            // The call goes through the native vtable back into the managed override, which
            // returns "owner" for an owner request.
            Assert.Equal("owner", asTheEngineSeesIt.GetPassword(true, ref valid));
            Assert.True(valid);
        }

        [Fact]
        public void PredefinedLanguages_ForeachYieldsLanguagesWithTheirNames()
        {
            IEngine engine = StandInEngine.Create();
            var names = new List<string>();

            foreach (IPredefinedLanguage language in engine.PredefinedLanguages)
            {
                // Every language in the list is expected to be a core language.
                Assert.Equal(LanguageCategoryEnum.LC_CoreLanguage, language.LanguageCategory);
                names.Add(language.InternalName);
            }

            Assert.Contains("English", names);
        }

        [Fact]
        public void Document_ReadsTwoPagesByANonAsciiPathRaisingItsEventsStoppingOnCancelAndForeachGivesTheirText()
        {
            IEngine engine = StandInEngine.Create();
            // The copy's name has accented letters and spaces, so the path must reach the engine
            // without being mangled.
            string path = Path.Combine(Path.GetTempPath(), "Démo ü " + Guid.NewGuid() + ".tif");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Demo.tif"), path);
            FRDocument document = engine.CreateFRDocument();
            try
            {
                // The same file is added twice, giving a two-page document.
                document.AddImageFile(path, null, null);
                document.AddImageFile(path, null, null);
                var events = new List<string>();
                document.OnPageProcessed += (FRDocument sender, int index, PageProcessingStageEnum stage) => events.Add(stage + " " + index);
                // The count is checked after the progress entry is added: in the first run it is 2
                // at the first progress report, so processing stops after page 0; in the second
                // run it is 3 and then 5, so nothing is cancelled.
                document.OnProgress += (FRDocument sender, int percentage, ref bool cancel) => { events.Add(percentage + "%"); cancel = events.Count == 2; };
                document.Process(null);                      // cancelled after the first page
                Assert.Equal(new List<string> { "PPS_Recognition 0", "50%" }, events);
                document.Process(null);                      // goes on with the page not yet read
                // The second run reports 50% again before page 1 and does not recognise page 0 a
                // second time.
                Assert.Equal(new List<string> { "PPS_Recognition 0", "50%", "50%", "PPS_Recognition 1", "100%" }, events);

                var texts = new List<string>();
                foreach (FRPage page in document.Pages)
                {
                    // Reads the text of the first paragraph of the first block on each page.
                    texts.Add(page.Layout.Blocks[0].GetAsTextBlock().Text.Paragraphs[0].Text);
                }
                string text = "Recognized text processing The quick brown fox jumps over the lazy dog Zqxvw Jkrmtb";
                Assert.Equal(new List<string> { text, text }, texts);
            }
            finally
            {
                // Closing the document in finally releases it before the copied file is deleted.
                document.Close();
                File.Delete(path);
            }
        }

        [Fact]
        public void Document_AHandlerThatThrowsLeavesProcessingAndTheOtherHandlersRunning()
        {
            FRDocument document = StandInEngine.Create().CreateFRDocument();
            try
            {
                document.AddImageFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Demo.tif"), null, null);
                var stages = new List<string>();
                // Every progress handler throws, but processing goes on and the page handler still
                // runs.
                document.OnProgress += (FRDocument sender, int percentage, ref bool cancel) => throw new InvalidOperationException();
                document.OnPageProcessed += (FRDocument sender, int index, PageProcessingStageEnum stage) => stages.Add(stage + " " + index);
                document.Process(null);
                // The single image file gives a single page, recognised once.
                Assert.Equal(new List<string> { "PPS_Recognition 0" }, stages);
            }
            finally
            {
                document.Close();
            }
        }
    }
}
