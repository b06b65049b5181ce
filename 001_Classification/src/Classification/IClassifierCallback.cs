/*
 * Receives each image once the classifier has processed it.
 */
using FREngine;
using SharedTools;

using Microsoft.Win32;


namespace Classification {
    public interface IClassifierCallback {
        void OnProcessedImage(ClassifiedImage classifiedImage);
    }
}
