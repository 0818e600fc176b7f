/*
 * A child window that shows a message and keeps the caller value passed to its constructor. The OK
 * and Cancel buttons set DialogResult to true or false, which closes the ChildWindow.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Sudoku_Silverlight.ViewModel.Enums;


namespace Sudoku_Silverlight.View
{
    public partial class MyMessageBox : ChildWindow
    {
        #region CONSTRUCTOR

        public MyMessageBox( MsgBoxCallerEnum source, string message )
        {
            // InitializeComponent has to run first because MessageText comes from the XAML and is
            // only created here.
            InitializeComponent();

            this.Source = source;
            this.MessageText.Text = message;
        }        
        
        #endregion

        #region PROPERTIES

        /// <summary>
        /// The setter is private, so only the constructor can set it. Code that reads the window
        /// after it closes can use it to tell which case opened it.
        /// </summary>
        public MsgBoxCallerEnum Source
        {
            get;
            private set;
        }

        #endregion

        #region EVENT_HANDLERS

        private void OKButton_Click( object sender, RoutedEventArgs e )
        {
            this.DialogResult = true;
        }

        private void CancelButton_Click( object sender, RoutedEventArgs e )
        {
            this.DialogResult = false;
        }
        #endregion
   }

}
