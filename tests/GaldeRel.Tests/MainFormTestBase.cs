using System.Reflection;
using GaldeRelWin;
using Microsoft.Extensions.DependencyInjection;

namespace GaldeRel.Tests
{
    /// <summary>
    /// Runs a test on the UI thread against MainForm as Program builds it, with the program's
    /// standard output captured, and reaches the forms' own controls and handlers.
    /// </summary>
    public abstract class MainFormTestBase : ProgramTestBase
    {
        protected readonly StringWriter output = new StringWriter();

        protected MainForm MainForm => Get<MainForm>();

        protected void RunUi(Func<Task> scenario)
        {
            try
            {
                RunUiScenario(scenario);
            }
            catch (TimeoutException e)
            {
                throw new TimeoutException(e.Message + "; output:\n" + Output);
            }
        }

        private void RunUiScenario(Func<Task> scenario) => UiThread.Run(async () =>
        {
            var console = Console.Out;
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                await scenario();
            }
            finally
            {
                Console.SetOut(console);
                // Closing ends the modal loops of dialogs still open, which the scenario runs inside.
                foreach (var form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                {
                    // Mono closes no form while another modal one is active; a modal one ends by its result.
                    if (form.Modal) form.DialogResult = DialogResult.Cancel;
                    else form.Close();
                    form.Dispose();
                }
            }
        });

        /// <summary>
        /// Shows the main window and waits until its load has checked for updates, after the
        /// updater's own first check: by then the load has refreshed the pages.
        /// </summary>
        protected async Task ShowMainFormAsync()
        {
            MainForm.Show();
            await UiThread.WaitFor(() => Output.Split(new[] { "[update]" }, StringSplitOptions.None).Length > 2);
        }

        protected string Output => output.ToString();

        protected static async Task<T> OpenedAsync<T>(Func<T, bool>? which = null) where T : Form
        {
            // Also waited for: no other modal form still active, as under Mono no form closes while one is.
            Func<T, bool> open = i => i.Visible && (Form.ActiveForm is not { Modal: true } active || active == i) && (which == null || which(i));
            await UiThread.WaitFor(() => Application.OpenForms.OfType<T>().Any(open));
            return Application.OpenForms.OfType<T>().First(open);
        }

        protected TPage Page<TPage>() where TPage : Control => MainForm.MainTabControl.TabPages.Cast<TabPage>().SelectMany(i => i.Controls.OfType<TPage>()).First();

        protected static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(owner)!;
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        protected static void Call(object owner, string name, params object?[] args)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (method != null) { method.Invoke(owner, args); return; }
            }
            throw new MissingMethodException(owner.GetType().Name, name);
        }

        protected static void Click(object owner, string handler) => Call(owner, handler, owner, EventArgs.Empty);

        /// <summary>Clicks after the current step, so that a modal dialog it opens does not block the test.</summary>
        protected static void ClickLater(object owner, string handler) => SynchronizationContext.Current!.Post(_ => Click(owner, handler), null);

        protected static void SetText(object owner, string field, string text) => Field<Control>(owner, field).Text = text;
    }
}
