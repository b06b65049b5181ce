/*
 * Shows the outcome of a training run in a dialog. The constructor stores the results, then fills
 * labels from the first training result and from the options used: classifier type, training mode
 * and train/test split. When cross-validation was off, the statistics and the confusion matrix are
 * hidden. Otherwise the validation figures are formatted and the confusion matrix is drawn into a
 * grid, with one bordered cell per label and count. Save sets DialogResult to true; Close leaves
 * it unset.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FREngine;

namespace Classification
{
    /// <summary>
    /// Window of training results
    /// </summary>
    public partial class TrainingResultsWindow : System.Windows.Window
    {
        public TrainingResultsWindow(ITrainingResults _trainingResults, TrainingOptions trainingOptions)
        {
            // The field must be assigned before init runs, because init reads it.
            trainingResults = _trainingResults;
            InitializeComponent();
            init(trainingOptions);
        }

        /// <summary>
        /// Initial the window with specified options
        /// </summary>
        private void init(TrainingOptions trainingOptions)
        {
            try
            {
                // Only the first result in the collection is shown.
                ITrainingResult result = trainingResults[0];
                IModel model = result.Model;
                classifierTypeLabel.Content = ClassificationTools.GetClassifierTypeAsString(model.ClassifierType);
                balanceLabel.Content = ClassificationTools.GetTrainingModeAsString(trainingOptions.TrainingMode);
                // Passing 0 when cross-validation is off makes the split read "Undefined". With
                // FoldsCount 3 the test share is 100 / 3 = 33, giving "67% / 33%".
                proportionLabel.Content = ClassificationTools.GetTraingTestProportion(trainingOptions.AllowCrossValidation ? trainingOptions.FoldsCount : 0);
                if (!trainingOptions.AllowCrossValidation)
                {
                    verificationStatisticsPanel.Visibility = Visibility.Hidden;
                    confusionMatrixLabel.Visibility = Visibility.Hidden;
                    return;
                }
                IValidationResult validationResult = result.ValidationResult;
                if (validationResult != null)
                {
                    // Accuracy is scaled and truncated, not rounded: 0.876 shows as "87%".
                    qualityLabel.Content = String.Format("{0}%", (int)(validationResult.Accuracy * 100));
                    deviationLabel.Content = String.Format("{0:0.00}", validationResult.StandardDeviation);
                    fmeasureLabel.Content = String.Format("{0:0.00}", validationResult.FMeasure);
                    recallLabel.Content = String.Format("{0:0.00}", validationResult.Recall);
                    precisionLabel.Content = String.Format("{0:0.00}", validationResult.Precision);
                    // show confusion matrix if possible
                    showConfusionMatrix(validationResult.ConfusionMatrix);
                }
            }
            catch (Exception ex)
            {
                // An error in any step keeps the labels filled so far and reports the message; the
                // window still opens.
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Show confusion matrix that was built during cross-validation process
        /// </summary>
        private void showConfusionMatrix(IConfusionMatrix matrix)
        {
            if (matrix == null)
            {
                return;
            }
            // One extra row and column hold the axis labels, so a 2x2 matrix yields a 3x3 grid.
            int size = matrix.Size + 1;
            for (int i = 0; i < size; i++)
            {
                RowDefinition r = new RowDefinition();
                r.MinHeight = 30;
                ColumnDefinition c = new ColumnDefinition();
                c.Width = new GridLength(1, GridUnitType.Auto);
                confusionMatrixGrid.RowDefinitions.Add(r);
                confusionMatrixGrid.ColumnDefinitions.Add(c);
            }
            IStringsCollection labels = matrix.AxisLabels;
            // The top-left corner cell stays empty.
            addCellToGrid("", 0, 0);
            for (int i = 1; i < size; i++)
            {
                // Label k goes both to row 0, column k+1 and to row k+1, column 0, so both axes
                // follow the order of AxisLabels.
                addCellToGrid(labels[i - 1], 0, i);
                addCellToGrid(labels[i - 1], i, 0);
                for (int j = 1; j < size; j++)
                {
                    // Grid cell (i, j) shows matrix entry (i-1, j-1), shifted by the header row
                    // and column.
                    int val = matrix[i - 1, j - 1];
                    addCellToGrid(val.ToString(), i, j);
                }
            }
        }

        /// <summary>
        /// Adds cell with given content to confusion matrix grid
        /// </summary>
        /// <param name="cellText">String to be added to the cell</param>
        /// <param name="rowIndex">Rows index of cell</param>
        /// <param name="colIndex">Column index of cell</param>
        private void addCellToGrid(string cellText, int rowIndex, int colIndex)
        {
            Label l = new Label();
            l.Content = cellText;
            l.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            l.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            Grid.SetRow(l, rowIndex);
            Grid.SetColumn(l, colIndex);
            System.Windows.Controls.Border b = new System.Windows.Controls.Border();
            // Thickness order is left, top, right, bottom. Only the corner draws all four sides.
            // The first column omits its top, the first row omits its left, and interior cells
            // draw only right and bottom, so each shared edge is drawn once by one neighbour.
            if (colIndex == 0 && rowIndex == 0)
            {
                b.BorderThickness = new Thickness(1);
            }
            else if (colIndex == 0)
            {
                b.BorderThickness = new Thickness(1, 0, 1, 1);
            }
            else if (rowIndex == 0)
            {
                b.BorderThickness = new Thickness(0, 1, 1, 1);
            }
            else
            {
                b.BorderThickness = new Thickness(0, 0, 1, 1);
            }
            // Diagonal cells, where the row and column labels are the same, are shaded green.
            if (colIndex == rowIndex && colIndex > 0)
            {
                b.Background = Brushes.Green;
            }
            b.BorderBrush = Brushes.Black;
            Grid.SetRow(b, rowIndex);
            Grid.SetColumn(b, colIndex);
            // The border is added before the label so the label is drawn on top of its background.
            confusionMatrixGrid.Children.Add(b);
            confusionMatrixGrid.Children.Add(l);
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void saveButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true lets the caller tell Save apart from Close, which
            // leaves it unset.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Object holding training results
        /// </summary>
        private ITrainingResults trainingResults;
    }
}
