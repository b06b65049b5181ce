/*
 * Shows the details of the loaded classification model in a read-only window. The data comes from
 * the shared model in EngineHolder.Holder. The file name passed in is only used to label the
 * window.
 */
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.IO;
using FREngine;
using SharedTools;


namespace Classification {
    /// <summary>
    /// Interaction logic for DetailsWindow.xaml
    /// </summary>
    public partial class DetailsWindow: Window {
        public DetailsWindow(string fileName) {
            InitializeComponent();
            init(fileName);
        }

        void init(string fileName) {
            IModel model = EngineHolder.Holder.Model;

            // Only the name part is shown, so "C:\models\a.model" shows as "a.model".
            modelFileNameLabel.Content = System.IO.Path.GetFileName(fileName);
            classifierTypeLabel.Content = ClassificationTools.GetClassifierTypeAsString(model.ClassifierType);

            IStringsCollection languages = model.Languages;
            StringBuilder languagesStr = new StringBuilder();
            // The separator goes before every language except the first, so English and German
            // give "English;German".
            foreach (string lang in languages) {
                if (languagesStr.Length > 0) {
                    languagesStr.Append(";");
                }
                languagesStr.Append(lang);
            }
            languagesTextBox.Text = languagesStr.ToString();

            IStringsCollection categories = model.CategoryLabels;
            // Each category label becomes one list item, in the order the collection gives them.
            foreach (string category in categories) {
                categoriesListBox.Items.Add(category);
            }

        }
    }
}
