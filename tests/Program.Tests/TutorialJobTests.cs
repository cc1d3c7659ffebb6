using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The tutorial job: the lobby's tutorial button opens the tutorial page; its play button hands
    /// the tutorial video's address to the browser (Application.OpenURL, which the stand-in logs to standard error)
    /// and its back button closes the page.
    /// </summary>
    [Collection("Client")]
    public class TutorialJobTests
    {
        [Fact]
        public void TheTutorialPageOpensItsVideo()
        {
            ClientRun.Login("tutorial1");
            ClientRun.Click("mTutorialButtonV");
            Assert.True(ClientRun.WaitFor("TutorialPage/mPlayButton  Button", 10), ClientRun.Screen());

            TextWriter console = Console.Error;
            StringWriter log = new StringWriter();
            Console.SetError(log);
            try
            {
                ClientRun.Click("TutorialPage/mPlayButton");
            }
            finally
            {
                Console.SetError(console);
            }
            Assert.Contains("Application.OpenURL: https://tutorial.example/video", log.ToString());

            ClientRun.Click("TutorialPage/mBackButton");
            PlayerLoop.RunFor(0.5f);
            Assert.DoesNotContain("TutorialPage", ClientRun.Screen());
        }
    }
}
