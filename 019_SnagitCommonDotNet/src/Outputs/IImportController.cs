/*
 * Receives the files an ImportAsync call produced: a list of paths, a list of names, and the
 * importer id.
 */
using System.Collections.Generic;

namespace SnagitCommonDotNet.Outputs
{
    public interface IImportController
    {
        void ImportComplete(
            List<string> filePaths,
            List<string> fileNames,
            string importerId);
    }
}
