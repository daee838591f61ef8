/*
 * Tests cStateMachine alone. The first state added becomes current, an id is never active twice
 * whether it is added as a state or as an id, and an unknown id throws while the current state
 * stays as it was.
 */
using System;
using GameEngine;
using Xunit;

namespace Tests
{
    public class StateMachineTests
    {
        [Fact]
        public void FirstStateAddedBecomesActive()
        {
            cStateMachine Machine = new cStateMachine();
            cState First = new cState(4);
            Machine.Add(First);
            Machine.Add(new cState(5));

            Assert.Same(First, Machine.CurrentState());
            Assert.Equal(1, Machine.CountActiveStates);
        }

        [Fact]
        public void AnIdIsNeverActiveTwice()
        {
            cStateMachine Machine = new cStateMachine();
            Machine.Add(new cState(1));
            Machine.ActiveStatesAdd(new cState(1));
            Machine.ActiveStatesAdd(1);

            Assert.Equal(1, Machine.CountActiveStates);
        }

        [Fact]
        public void SetStateByIdWithAnUnknownIdThrows()
        {
            cStateMachine Machine = new cStateMachine();
            Machine.Add(new cState(1));

            // xUnit's Assert.Throws<Exception> passes only for exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => Machine.SetStateById(99));
            Assert.Equal(1, Machine.CurrentState().StateId);
        }
    }
}
