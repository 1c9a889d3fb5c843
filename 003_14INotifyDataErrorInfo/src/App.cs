/*
 * Shows MainPage as the root visual and reports unhandled exceptions to the hosting web page. The
 * constructor hooks the startup, exit and unhandled-exception handlers. When no debugger is
 * attached, an unhandled exception is marked handled. Its message and stack trace are then passed
 * later through the dispatcher to a JavaScript Error in the browser.
 */
namespace _14_INotifyDataErrorInfo {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    public partial class App : System.Windows.Application {
        /// <summary>
        /// Application のインスタンスを初期化します。
        /// </summary>
        public App() {
            // The handlers are attached before InitializeComponent, so they are in place before
            // the application can start.
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;
            this.InitializeComponent();
        }
        /// <summary>
        /// アプリケーション開始時の動作 (ルート ビジュアルの作成など) を実行します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベントに関する状態を含むイベント データ。</param>
        private void Application_Startup(object sender, System.Windows.StartupEventArgs e) {
            // Creating MainPage here also creates the Employee that the page uses as its data
            // context.
            this.RootVisual = new MainPage();
        }
        /// <summary>
        /// アプリケーションのアンロード時の動作 (クリーンアップ操作など) を実行します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベントに関する状態を含むイベント データ。</param>
        private void Application_Exit(object sender, System.EventArgs e) {
        }
        /// <summary>
        /// デバッグ中に UI への例外をアプリケーションが検出した場合に実行されます。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベントに関する状態を含むイベント データ。</param>
        private void Application_UnhandledException(object sender, System.Windows.ApplicationUnhandledExceptionEventArgs e) {
            // デバッガが接続されている場合は、例外を報告します。
            // デバッガが接続されていない場合は、例外をホスト Web ページに報告します。
            if (!(Debugger.IsAttached)) {
                // ブラウザー上の例外を報告できるのは、この例外が処理されずにいた場合だけです。
                e.Handled = true;
                // BeginInvoke queues the report on the dispatcher, so it runs after this handler
                // has returned.
                Deployment.Current.Dispatcher.BeginInvoke(delegate() { this.ReportErrorToDOM(e); });
            }
        }
        private void ReportErrorToDOM(System.Windows.ApplicationUnhandledExceptionEventArgs e) {
            try {
                // Message and stack trace are joined with no separator between them.
                string errorMsg = (e.ExceptionObject.Message + e.ExceptionObject.StackTrace);
                // The text is placed inside a double-quoted JavaScript string literal, so quotes
                // become apostrophes and CRLF becomes a literal \n. For example, Bad "id" becomes
                // Bad 'id'.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");
                // ブラウザー上のエラー ダイアログでスローされた例外を報告できるのは、
                // この例外が処理されずにいた場合だけです。
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (System.Exception) {
            }
        }
    }
}
