using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class FontControlTests
{
    readonly ITestOutputHelper output;
    public FontControlTests(ITestOutputHelper o) { output = o; }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void Scratch(int game)
    {
        TestHost.ToMenu(26);
        TestHost.Press("newGameStyle");
        PlayerPrefs.SetInt("Game", game);
        Engine.RunSeconds(1.5f);
        TestHost.ClickOn(TestHost.Card("s1"));
        Engine.RunSeconds(1f);
        TestHost.ClickOn(TestHost.Card("h1"));
        Engine.RunSeconds(3f);
        output.WriteLine(string.Join("\n", Engine.Drawn));
        output.WriteLine(TestHost.Card("s1").tag + " " + TestHost.Card("h1").tag);
        output.WriteLine(string.Join("\n", Engine.Errors));
    }
}
