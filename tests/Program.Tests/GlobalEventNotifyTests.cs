/*
 * Checks the event bus's subscribe, fire and unsubscribe behaviour. Each class builds a
 * GlobalEventNotify on its own GameObject and records every handler call as a string in calls.
 * xUnit makes a new class instance per test, so the field initialisers give each test an empty bus
 * and list, and Dispose destroys that bus afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    // Each test has its own bus, destroyed after it, so no other test finds it as the singleton.
    [Collection("Client")]
    public class EventFireTests : IDisposable
    {
        private readonly GlobalEventNotify events = new GameObject("events").AddComponent<GlobalEventNotify>();
        private readonly List<string> calls = new List<string>();

        public void Dispose()
        {
            UnityEngine.Object.DestroyImmediate(events.gameObject);
        }

        [Fact]
        public void SubscriberGetsIdAndParamOfItsEventOnly()
        {
            // Handlers register under a numeric id. Firing 44 runs only the 44 handler, passing it
            // the id and the param, so calls holds just "a44x".
            events.Subscribe(44, (id, param) => calls.Add("a" + id + param));
            events.Subscribe(9, (id, param) => calls.Add("b" + id + param));

            events.Fire(44, "x");

            Assert.Equal(new[] { "a44x" }, calls);
        }

        [Fact]
        public void SubscribersRunInOrderAdded()
        {
            events.Subscribe(0, (id, param) => calls.Add("first"));
            events.Subscribe(0, (id, param) => calls.Add("second"));

            events.Fire(0, null);

            Assert.Equal(new[] { "first", "second" }, calls);
        }

        [Fact]
        public void FiringWithoutSubscribersDoesNothing()
        {
            events.Fire(9, null);

            Assert.Empty(calls);
        }
    }

    [Collection("Client")]
    public class EventRemoveTests : IDisposable
    {
        private readonly GlobalEventNotify events = new GameObject("events").AddComponent<GlobalEventNotify>();
        private readonly List<string> calls = new List<string>();

        public void Dispose()
        {
            UnityEngine.Object.DestroyImmediate(events.gameObject);
        }

        [Fact]
        public void UnsubscribeRemovesOnlyThatHandler()
        {
            SlotEventHandler kept = (id, param) => calls.Add("kept");
            SlotEventHandler dropped = (id, param) => calls.Add("dropped");
            // Subscribe returns the bus, so calls chain; both handlers share id 6.
            events.Subscribe(6, kept).Subscribe(6, dropped);

            events.Unsubscribe(6, dropped);
            events.Fire(6, null);

            Assert.Equal(new[] { "kept" }, calls);
        }

        [Fact]
        public void DestroyClearsEveryEvent()
        {
            events.Subscribe(6, (id, param) => calls.Add("6"));
            events.Subscribe(14, (id, param) => calls.Add("14"));

            // The bus is destroyed while the test still holds a reference to it, and firing
            // afterwards reaches none of the handlers subscribed before.
            UnityEngine.Object.DestroyImmediate(events.gameObject);
            events.Fire(6, null);
            events.Fire(14, null);

            Assert.Empty(calls);
        }
    }
}
