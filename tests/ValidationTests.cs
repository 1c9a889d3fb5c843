using System;
using System.Collections.Generic;
using System.Linq;
using _14_INotifyDataErrorInfo;
using Xunit;

public class ValidationTests
{
    [Fact]
    public void AnEmptyIdShowsTheRequiredErrorUntilAnIdIsTyped()
    {
        // The first action ends right after a space, so Split(' ', 3) gives an empty third word
        // and an empty id is typed before E001.
        var lines = StandIn.Run(typeof(App), "type textBox1 \ntype textBox1 E001\n");

        // The first tree prints at start while Text is still null, which shows as ""; the last
        // line has no errors because ErrorsChanged sets Errors from GetErrors, which gives null
        // once the id is valid.
        var shown = new[] { "TextBox textBox1 \"\"", "TextBox textBox1 \"\" errors: 必須項目です", "TextBox textBox1 \"E001\"" };
        Assert.Equal(shown, lines.Where(line => line.StartsWith("TextBox")));
    }

    [Fact]
    public void EmployeeKeepsOneRequiredErrorPerIdAndReportsEveryChange()
    {
        var employee = new Employee();
        var changed = new List<string>();
        employee.ErrorsChanged += (sender, e) => changed.Add(e.PropertyName);

        employee.EmployeeId = "";
        employee.EmployeeId = null;
        Assert.True(employee.HasErrors);
        Assert.Equal(new[] { "必須項目です" }, employee.GetErrors("EmployeeId").Cast<string>());
        Assert.Equal(new[] { "EmployeeId", "EmployeeId" }, changed);
        Assert.Empty(employee.GetErrors(null));
        // A null and an empty property name give the same empty collection instance.
        Assert.Same(employee.GetErrors(null), employee.GetErrors(""));

        employee.EmployeeId = "E001";
        Assert.False(employee.HasErrors);
        Assert.Null(employee.GetErrors("EmployeeId"));
    }

    [Fact]
    public void AnUnhandledErrorIsHandledAndReportedToThePageAsAScriptError()
    {
        var app = new App();

        var lines = StandIn.Capture(() => Silverlight.Plugin.Guard(app, () => throw new InvalidOperationException("say \"hi\"\r\nbye")));

        Assert.DoesNotContain(lines, line => line.StartsWith("error:"));
        Assert.StartsWith("page: throw new Error(\"Unhandled Error in Silverlight Application say 'hi'\\nbye", lines[0]);
    }
}
