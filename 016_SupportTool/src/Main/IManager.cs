/*
 * Gathers a product's support files into a temporary workspace, zips it and hands the zip to a
 * sender: CreateTempWorkspace, then the Collect calls, ZipWorkspace, SendFiles and CleanUp.
 */
namespace SupportTool.Main
{
    interface IManager
    {
        void CreateTempWorkspace();
        void CollectLicensingFiles();
        void CollectDiagnosticFiles();
        void ZipWorkspace();
        void SendFiles(ISender sender);
        void CleanUp();
    }
}
