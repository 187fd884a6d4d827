using UnityEngine;
using Xunit;

namespace PelreLia.Tests
{
	public class ProgramsTests : PlayModeTest
	{
		static IncrementVariableValue Increment(IActionContainer container, Variable variable)
		{
			return Set(container.AddAction<IncrementVariableValue>(), "_variable", variable);
		}

		[Fact]
		public void OnStartRunsItsActionsOnceWhenTheSceneStarts()
		{
			var go = new GameObject("Player");
			Variable score = AddVariable(go, "score", 0);
			OnStart start = Add<OnStart>(go);
			// A disabled action is skipped
			LogMessage off = start.AddAction<LogMessage>();
			off.message = "disabled";
			off.enabledInEditor = false;
			Increment(start, score);
			start.AddAction<LogMessage>().message = "Hello, ${score} points";

			Player.Play();
			Player.Frames(3);

			Assert.Equal(new[] { "Hello, 1 points" }, Lines());
			Assert.Equal(1, score.GetValue(0));
			Assert.Equal(1, start.executionCount);
			Assert.True(start.finished);
			Assert.False(start.executing);
		}

		[Fact]
		public void OnStartOfAnInactiveObjectRunsWhenItBecomesActiveAndADisabledOneNever()
		{
			var go = new GameObject("Counter");
			Variable count = AddVariable(go, "count", 0);
			var sleeper = new GameObject("Sleeper");
			Increment(Add<OnStart>(sleeper), count);
			sleeper.SetActive(false);
			OnStart off = Add<OnStart>(go);
			Increment(off, count);
			off.SetEnabled(false);

			Player.Play();
			Player.Frames(2);
			Assert.Equal(0, count.GetValue(0));

			sleeper.SetActive(true);
			Player.Frames(2);
			Assert.Equal(1, count.GetValue(0));
			Assert.Equal(0, off.executionCount);
		}

		[Fact]
		public void CyclicProgramsRunEveryFrameUntilDisabled()
		{
			var go = new GameObject("Clock");
			Variable updates = AddVariable(go, "updates", 0);
			Variable late = AddVariable(go, "late", 0);
			Variable fixedSteps = AddVariable(go, "fixed", 0);
			OnUpdate update = Add<OnUpdate>(go);
			Increment(update, updates);
			Increment(Add<OnLateUpdate>(go), late);
			Increment(Add<OnFixedUpdate>(go), fixedSteps);

			Player.Play();
			Player.Frames(4);
			Assert.Equal(4, updates.GetValue(0));
			Assert.Equal(4, late.GetValue(0));
			Assert.Equal(4, fixedSteps.GetValue(0));
			Assert.Equal(4, update.executionCount);

			OnDemand stop = Add<OnDemand>(go);
			Set(stop.AddAction<DisableProgram>(), "_target", update);
			OnDemand restart = Add<OnDemand>(go);
			Set(restart.AddAction<EnableProgram>(), "_target", update);
			stop.Execute();
			Player.Frames(2);
			Assert.Equal(4, updates.GetValue(0));
			Assert.Equal(6, late.GetValue(0));
			restart.Execute();
			Player.Frame();
			Assert.Equal(5, updates.GetValue(0));
		}

		[Fact]
		public void OnDemandRunsOnlyWhenAnotherProgramExecutesIt()
		{
			var go = new GameObject("Door");
			Variable opened = AddVariable(go, "opened", 0);
			OnDemand open = Add<OnDemand>(go);
			Increment(open, opened);
			Set(open.AddAction<Wait>(), "_duration", 0.1f);
			Increment(open, opened);
			OnStart start = Add<OnStart>(go);
			Set(start.AddAction<ExecuteProgram>(), "_program", open);
			start.AddAction<LogMessage>().message = "opened ${opened}";

			Player.Play();
			Player.Frames(10);

			// ExecuteProgram waits for the program it runs
			Assert.Equal(new[] { "opened 2" }, Lines());
			Assert.Equal(1, open.executionCount);
			Assert.True(open.finished);
		}

		[Fact]
		public void ProgramsAreStartedFinishedAndWaitedForByOtherPrograms()
		{
			var go = new GameObject("Machine");
			Variable steps = AddVariable(go, "steps", 0);
			OnDemand job = Add<OnDemand>(go);
			job.id = "job";
			Increment(job, steps);
			Set(job.AddAction<Wait>(), "_duration", 0.1f);
			Increment(job, steps);
			Variable found = AddVariable(go, "found", "");
			Variable executing = AddVariable(go, "executing", false);

			OnStart start = Add<OnStart>(go);
			Set(start.AddAction<StartProgram>(), "_target", job);
			FindProgram find = start.AddAction<FindProgram>();
			Set(Set(find, "_id", "job"), "_scope", FindProgram.Scope.InScene);
			Set(find, "_output", found);
			GetProgramProperty property = start.AddAction<GetProgramProperty>();
			Set(Set(Set(property, "_sourceVar", found), "_property", GetProgramProperty.Property.Executing), "_output", executing);
			If ifExecuting = start.AddAction<If>();
			Set(Set(ifExecuting.AddCondition<ProgramCondition>(), "_program", job), "_comparison", ProgramCondition.Comparison.IsExecuting);
			ifExecuting.AddAction<LogMessage>("", 1).message = "job running, ${steps} step";
			Set(start.AddAction<WaitForProgram>(), "_program", job);
			start.AddAction<LogMessage>().message = "job done, ${steps} steps";
			Set(start.AddAction<RestartProgram>(), "_target", job);
			Set(start.AddAction<FinishProgram>(), "_program", job);

			Player.Play();
			Player.Frames(10);

			Assert.Same(job, found.GetValue((Object)null));
			Assert.True(executing.GetValue(false));
			Assert.Equal(new[] { "job running, 1 step", "job done, 2 steps" }, Lines());
			// Restarted, then finished before its Wait ended: its last action never runs
			Assert.Equal(3, steps.GetValue(0));
			Assert.Equal(2, job.executionCount);
			Assert.True(job.finished);
		}

		[Fact]
		public void AProgramThatExecutesItselfStartsAgainInTheNextFrame()
		{
			var go = new GameObject("Metronome");
			OnStart start = Add<OnStart>(go);
			Set(start.AddAction<Wait>(), "_duration", 0.5f);
			start.AddAction<LogMessage>().message = "tick";
			Set(start.AddAction<ExecuteProgram>(), "_program", start);
			start.AddAction<LogMessage>().message = "never";

			Player.Play();
			Player.Frames(5, 0.25f);

			Assert.Equal(new[] { "tick", "tick" }, Lines());
			Assert.Equal(3, start.executionCount);
		}

		[Fact]
		public void ExecuteProgramInAnUpdateNeverWaitsEvenWithItsWaitInAVariable()
		{
			var go = new GameObject("Clock");
			Variable wait = AddVariable(go, "wait", true);
			Variable updates = AddVariable(go, "updates", 0);
			OnDemand slow = Add<OnDemand>(go);
			Set(slow.AddAction<Wait>(), "_duration", 5f);
			OnUpdate update = Add<OnUpdate>(go);
			Set(Set(update.AddAction<ExecuteProgram>(), "_program", slow), "_waitVar", wait);
			Increment(update, updates);

			Player.Play();
			Player.Frames(3);

			Assert.Equal(3, updates.GetValue(0));
		}

		[Fact]
		public void OnProgramFinishRunsOnceForEachFinishedProgramWithItAsParameter()
		{
			var go = new GameObject("Watcher");
			OnStart start = Add<OnStart>(go);
			start.id = "intro";
			start.AddAction<LogMessage>().message = "intro";
			OnProgramFinish onFinish = Add<OnProgramFinish>(go);
			// The editor creates the event program's read-only Parameter
			Parameter program = BlockFactory.CreateBlock<Parameter>(go);
			onFinish.AddParameter(program);
			program.id = "Program";
			program.type = typeof(Program);
			program.MakeReadOnly();
			program.isPrivate = true;
			Set(onFinish.AddAction<LogMessage>(), "_messageVar", program);

			Player.Play();
			Player.Frames(3);

			Assert.Equal(new[] { "intro", start.ToString() }, Lines());
			Assert.Same(start, program.GetValue((Object)null));
			Assert.Equal(1, onFinish.executionCount);
		}

		[Fact]
		public void OnDestroyRunsOnceInsideTheDestroyWithoutWaiting()
		{
			var go = new GameObject("Bomb");
			OnDestroy onDestroy = Add<OnDestroy>(go);
			onDestroy.AddAction<LogMessage>().message = "boom";
			Set(onDestroy.AddAction<Wait>(), "_duration", 5f);
			onDestroy.AddAction<LogMessage>().message = "after the wait";

			Player.Play();
			Player.Frames(2);
			Assert.Empty(Lines());

			Object.Destroy(go);
			Player.Frame();
			Assert.Equal(new[] { "boom", "after the wait" }, Lines());
			Assert.Equal(1, onDestroy.executionCount);
			Player.Frames(2);
			Assert.Equal(2, Lines().Length);
		}
	}
}
