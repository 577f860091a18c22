using System.Diagnostics;
using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebApi_Cfg.Tests;

/// <summary>
/// One STA thread with a running message loop for every test, so the forms' async handlers resume on
/// it as they do in the program. Tests hand work to it and poll it.
/// </summary>
internal static class Ui
{
    private static readonly Form Host = StartThread();

    private static Form StartThread()
    {
        Form? host = null;
        var ready = new ManualResetEventSlim();
        var thread = new Thread(() =>
        {
            ApplicationConfiguration.Initialize();
            host = new Form();
            _ = host.Handle;
            ready.Set();
            Application.Run();
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
        ready.Wait();
        return host!;
    }

    public static T Invoke<T>(Func<T> func) => (T)Host.Invoke(func);

    public static void Invoke(Action action) => Host.Invoke(action);

    /// <summary>Starts an action on the UI thread without waiting (for calls that open a modal window).</summary>
    public static void Post(Action action) => Host.BeginInvoke(action);

    public static T Run<T>(Func<Task<T>> func, int seconds = 30)
    {
        var task = Invoke(func);
        Assert.True(task.Wait(TimeSpan.FromSeconds(seconds)), "timed out");
        return task.Result;
    }

    public static void WaitFor(Func<bool> condition, string what, int seconds = 30)
    {
        var watch = Stopwatch.StartNew();
        while (!Invoke(condition))
        {
            if (watch.Elapsed.TotalSeconds > seconds)
            {
                throw new TimeoutException("Waited for: " + what + ". Open forms: " + string.Join(" | ", OpenForms().Select(f => f.GetType().Name + " '" + f.Text + "' " + MessageText(f))));
            }

            Thread.Sleep(100);
        }
    }

    public static List<Form> OpenForms() => Invoke(() => Application.OpenForms.Cast<Form>().Where(f => f != Host && !f.IsDisposed).ToList());

    /// <summary>Waits for an open form of that type (and caption part, if given) and returns it.</summary>
    public static Form WaitForForm(string typeName, string? caption = null, int seconds = 30)
    {
        Form? found = null;
        WaitFor(() => (found = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == typeName && f.Visible
                    && (caption == null || f.Text.Contains(caption)))) != null, typeName + " " + caption, seconds);
        return found!;
    }

    /// <summary>The text of Mono's message box form.</summary>
    public static string MessageText(Form form) =>
        form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string ?? string.Empty;

    /// <summary>Waits for a message box whose text contains that part, answers it and returns its text.</summary>
    public static string AnswerMessageBox(string textPart, DialogResult answer = DialogResult.OK, int seconds = 30)
    {
        Form? box = null;
        WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && MessageText(f).Contains(textPart))) != null,
            "message box '" + textPart + "'", seconds);
        var text = MessageText(box!);
        Invoke(() => box!.DialogResult = answer);
        return text;
    }

    public static T Get<T>(object target, string name)
    {
        var type = target.GetType();
        while (type != null)
        {
            var field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            if (field != null) return (T)field.GetValue(target)!;
            type = type.BaseType;
        }

        throw new MissingFieldException(target.GetType().Name, name);
    }

    public static object? Call(object target, string name, params object[] args) =>
        target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)!.Invoke(target, args);

    public static void Click(object form, string button) => Post(() => Get<Button>(form, button).PerformClick());

    public static void SetText(object form, string box, string text) => Invoke(() => Get<Control>(form, box).Text = text);
}
