using System;
using System.Globalization;
using System.IO;
using TalroDor.BallX;
using TalroDor.BallX.Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalroDor.BallX.Tests
{
    /// <summary>
    /// Each test starts the game afresh in the example's scene, with nothing saved, and reads
    /// what the stand-ins print.
    /// </summary>
    public abstract class SceneTest : IDisposable
    {
        protected readonly StringWriter printed = new StringWriter();
        private readonly TextWriter _console = Console.Out;
        private readonly CultureInfo _culture = CultureInfo.CurrentCulture;

        protected SceneTest()
        {
            Host.Unload();
            PlayerPrefs.DeleteAll();
            AdsManager.videoWatched = true;
            AdsManager.purchasesSucceed = false;
            Application.internetReachability = NetworkReachability.NotReachable;
            Console.SetOut(printed);
            Scene.Build();
        }

        public void Dispose()
        {
            Console.SetOut(_console);
            CultureInfo.CurrentCulture = _culture;
        }

        /// <summary>
        /// A new start of the program: the saved state is kept.
        /// </summary>
        protected static void Restart()
        {
            Host.Unload();
            Scene.Build();
        }

        protected static GameObject Obj(string path)
        {
            return Scene.Find(path).gameObject;
        }

        protected static string Txt(string path)
        {
            return Scene.Find(path).GetComponent<Text>().text;
        }

        protected int Count(string line)
        {
            return printed.ToString().Split(line).Length - 1;
        }
    }
}
