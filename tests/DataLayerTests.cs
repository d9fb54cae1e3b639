/*
 * Checks the game's data layer through its static entry points: GameDataManager's value slots and
 * derived values, GameEventDispatcher's listener lists, Log's level filter and MD5Code's
 * encode/decode pair. xUnit builds a new instance for each test, so the constructor runs before
 * each test and Dispose runs after it. The dispatcher and the data manager keep shared static
 * state, so tests that subscribe a handler unsubscribe it before they end, mostly in finally
 * blocks, and a few put a slot or flag back by hand. Log tests read console output through
 * Capture, which sends both console streams to one writer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Data layer (001, 002): game values, events, log, string encoding. Jobs 2-5.
public class DataLayerTests : IDisposable
{
    /// <summary>
    /// Runs before every test, so each one begins after the same FrameDriver.Reset and
    /// GameDataManager.Initialize calls rather than with whatever the previous test left in these
    /// static classes.
    /// </summary>
    public DataLayerTests()
    {
        FrameDriver.Reset();
        GameDataManager.Initialize();
    }

    /// <summary>
    /// Runs after every test; an empty flag set (0) turns all printing off, as
    /// Log_ExceptionWritesItsStackTrace shows, so a level chosen in one test doesn't print in the
    /// next.
    /// </summary>
    public void Dispose()
    {
        Log.SetPrintLogTypes((PrintLogLevel)0);
    }

    // Job 2: set, add and get values of each kind.
    [Fact]
    public void GameValues_SetAddGet()
    {
        // Set, then add on the same slot: 7 + 5 reads back as 12.
        GameDataManager.setVal(G_DataType.Consume_Item_Id, 7);
        GameDataManager.addVal(G_DataType.Consume_Item_Id, 5);
        Assert.Equal(12, GameDataManager.getVali(G_DataType.Consume_Item_Id));

        GameDataManager.setVal(G_DataType.Shop_Item_Name, "42");
        Assert.Equal("42", GameDataManager.getValstr(G_DataType.Shop_Item_Name));
        // With the second argument true, the string value "42" is read as a number, giving 42 here
        // and 42f below.
        Assert.Equal(42, GameDataManager.getVali(G_DataType.Shop_Item_Name, true));
        Assert.Equal(42f, GameDataManager.getValf(G_DataType.Shop_Item_Name, true));

        Assert.Equal(GameDataManager.getActivityId(), GameDataManager.getVali(G_DataType.Activity_ID));
    }

    [Fact]
    public void GameValues_HighestScoreOnlyRises()
    {
        // Score_Highest is cleared first so the trace starts at 0: a game score of 50 raises it to
        // 50, a later 20 leaves it at 50, and adding 40 to the current 20 makes 60, which is above
        // 50 and raises it again.
        GameDataManager.setVal(G_DataType.Score_Highest, 0);
        GameDataManager.setVal(G_DataType.Score_Game, 50);
        Assert.Equal(50, GameDataManager.getVali(G_DataType.Score_Highest));

        GameDataManager.setVal(G_DataType.Score_Game, 20);
        Assert.Equal(50, GameDataManager.getVali(G_DataType.Score_Highest));

        GameDataManager.addVal(G_DataType.Score_Game, 40);
        Assert.Equal(60, GameDataManager.getVali(G_DataType.Score_Highest));
    }

    [Fact]
    public void GameValues_StartFollowsVarStart()
    {
        // Start is cleared first; Var_Start 3 gives Start 3, adding 2 makes Var_Start 5 and Start
        // 5, and lowering Var_Start to 1 leaves Start at 5.
        GameDataManager.setVal(G_DataType.Start, 0);
        GameDataManager.setVal(G_DataType.Var_Start, 3);
        Assert.Equal(3, GameDataManager.getVali(G_DataType.Start));

        GameDataManager.addVal(G_DataType.Var_Start, 2);
        Assert.Equal(5, GameDataManager.getVali(G_DataType.Start));

        GameDataManager.setVal(G_DataType.Var_Start, 1);
        Assert.Equal(5, GameDataManager.getVali(G_DataType.Start));
    }

    [Fact]
    public void GameValues_ListGrowsToIndex()
    {
        G_DataType type = G_DataType.Pet_Max_Hole;
        // Writing 7 at index 4 leaves the lower indexes reading 0.
        GameDataManager.setVal(type, 4, 7);

        Assert.Equal(7, GameDataManager.getVali(type, 4));
        Assert.Equal(0, GameDataManager.getVali(type, 2));
        // Past the end reads 0 and does not grow the list.
        Assert.Equal(0, GameDataManager.getVali(type, 9));
        // Adding at index 6 goes past the end, so the list is extended and the gap at index 5
        // reads 0.
        GameDataManager.addVal(type, 6, 1);
        Assert.Equal(0, GameDataManager.getVali(type, 5));
        Assert.Equal(1, GameDataManager.getVali(type, 6));
        // The plain value is set by setVal and then totals the additions.
        Assert.Equal(8, GameDataManager.getVali(type));
        // Index -1 reads the plain value, the same as passing no index.
        Assert.Equal(8, GameDataManager.getVali(type, -1));
    }

    [Fact]
    public void GameValues_EachTypeHasItsOwnSlotAndEvent()
    {
        List<int> consumed = new List<int>();
        OnGameEvent onConsume = (s, e) => consumed.Add(((G_ConsumeEvent)e).itemId);
        GameEventDispatcher.addListener(G_ConsumeEvent.Tag, onConsume);
        try
        {
            GameDataManager.setVal(G_DataType.Last_Consume_Prop, 7);
            GameDataManager.setVal(G_DataType.Shop_Item_Price, 30);
            GameDataManager.setVal(G_DataType.Game_Level_Column, 3);
            GameDataManager.setVal(G_DataType.Game_Time_Remain, 60);
            GameDataManager.setVal(G_DataType.Role, 100);
        }
        finally
        {
            GameEventDispatcher.removeListener(G_ConsumeEvent.Tag, onConsume);
        }
        // Of the five writes, only the Last_Consume_Prop one reached this listener, with its value
        // 7 as itemId; the other four raised nothing on this tag.
        Assert.Equal(new[] { 7 }, consumed);
        Assert.Equal(7, GameDataManager.getVali(G_DataType.Last_Consume_Prop));
        Assert.Equal(30, GameDataManager.getVali(G_DataType.Shop_Item_Price));
    }

    [Fact]
    public void GameValues_ResetInGameClearsGameSlotsAndCostItems()
    {
        // Game_Level 4 is what the start event must report, and Shop_Item_Newed 4 is the slot that
        // must survive the reset.
        GameDataManager.setVal(G_DataType.Score_Level, 9);
        GameDataManager.setVal(G_DataType.Health, 5);
        GameDataManager.setVal(G_DataType.Game_Time_Remain, 30);
        GameDataManager.setVal(G_DataType.Shop_Item_Newed, 4);
        GameDataManager.setVal(G_DataType.Game_Level, 4);
        GameDataManager.addCostItem(ItemID.GOLD, 3);
        int started = 0;
        int level = 0;
        OnGameEvent onStart = (s, e) => { started++; level = ((G_StartGameEvent)e).curLevelId; };
        GameEventDispatcher.addListener(G_StartGameEvent.EVT_TAG, onStart);
        try
        {
            GameDataManager.ResetInGame();
        }
        finally
        {
            GameEventDispatcher.removeListener(G_StartGameEvent.EVT_TAG, onStart);
        }

        // ResetInGame zeroes these in-game slots, keeps Shop_Item_Newed, empties the cost items,
        // raises G_StartGameEvent exactly once with Game_Level as curLevelId, and sets
        // CurrentGaming.
        Assert.Equal(0, GameDataManager.getVali(G_DataType.Score_Level));
        Assert.Equal(0, GameDataManager.getVali(G_DataType.Health));
        Assert.Equal(0, GameDataManager.getVali(G_DataType.Game_Time_Remain));
        Assert.Equal(4, GameDataManager.getVali(G_DataType.Shop_Item_Newed));
        Assert.Empty(GameDataManager.getCostItems());
        Assert.Equal(1, started);
        Assert.Equal(4, level);
        Assert.True(GameDataManager.CurrentGaming);
        // The flag is put back by hand so later tests don't start with it on.
        GameDataManager.CurrentGaming = false;
    }

    [Fact]
    public void GameValues_CostItemsAreCountedOnDetachedCopies()
    {
        // Empties the cost items first so the counts below start from none.
        GameDataManager.ResetInGame();
        // The gold count ItemManager holds before any cost is added, kept to show that the costs
        // don't change it.
        int gold = ItemManager.instance.GetItem(ItemID.GOLD).Count;

        GameDataManager.addCostItem(ItemID.GOLD, 3);
        GameDataManager.addCostItem(ItemID.GOLD, 4);

        Dictionary<int, Item> costs = GameDataManager.getCostItems();
        // Both additions land on one entry keyed by the item id: 3 + 4 = 7, with the name of
        // ItemManager's gold item.
        Assert.Equal(7, costs[(int)ItemID.GOLD].Count);
        Assert.Equal("金币", costs[(int)ItemID.GOLD].name);
        // The stored gold item keeps its old count, so the cost entries are separate copies.
        Assert.Equal(gold, ItemManager.instance.GetItem(ItemID.GOLD).Count);
    }

    [Fact]
    public void GameValues_RoleIdsAndIndexes()
    {
        // Role_Id 3 reads as id 103 and index 3, and 105 is kept as the id and gives index 5, so
        // an index and its id read back as the same pair.
        GameDataManager.setVal(G_DataType.Role_Id, 3);
        Assert.Equal(103, GameDataManager.getCurrentRoleId());
        Assert.Equal(3, GameDataManager.getCurrentRoleIndex());
        GameDataManager.setVal(G_DataType.Role_Id, 105);
        Assert.Equal(105, GameDataManager.getCurrentRoleId());
        Assert.Equal(5, GameDataManager.getCurrentRoleIndex());
        // Puts Role_Id back to 0 so later tests don't inherit 105.
        GameDataManager.setVal(G_DataType.Role_Id, 0);
    }

    [Fact]
    public void GameValues_PetRiderSnowboardIds()
    {
        // Pet index 5 and pet id 36 read back as the same pair, id 36 and index 5, while -1 passes
        // through unchanged.
        GameDataManager.setVal(G_DataType.Pet_ID, 5);
        Assert.Equal(36, GameDataManager.getCurrentPetId());
        Assert.Equal(5, GameDataManager.getCurrentPetIndex());
        GameDataManager.setVal(G_DataType.Pet_ID, 36);
        Assert.Equal(36, GameDataManager.getCurrentPetId());
        Assert.Equal(5, GameDataManager.getCurrentPetIndex());
        GameDataManager.setVal(G_DataType.Pet_ID, -1);
        Assert.Equal(-1, GameDataManager.getCurrentPetId());

        // Rider index 2 reads as id 932, id 935 stays 935, and -1 again passes through.
        GameDataManager.setVal(G_DataType.Rider_ID, 2);
        Assert.Equal(932, GameDataManager.getCurrentRiderId());
        GameDataManager.setVal(G_DataType.Rider_ID, 935);
        Assert.Equal(935, GameDataManager.getCurrentRiderId());
        GameDataManager.setVal(G_DataType.Rider_ID, -1);
        Assert.Equal(-1, GameDataManager.getCurrentRiderId());

        // Snowboard index 1 reads as id 961; -1 passes through.
        GameDataManager.setVal(G_DataType.Snow_Board_Index, 1);
        Assert.Equal(961, GameDataManager.getCurrentSnowboardId());
        GameDataManager.setVal(G_DataType.Snow_Board_Index, -1);
        Assert.Equal(-1, GameDataManager.getCurrentSnowboardId());
    }

    [Fact]
    public void GameValues_LevelModeSlotsSurviveResetAndFireNothing()
    {
        // Counts task progress events, which none of the writes or the reset below may raise.
        int events = 0;
        OnGameEvent count = (s, e) => events++;
        GameEventDispatcher.addListener(G_TaskProgressChangeEvent.Tag, count);
        try
        {
            GameDataManager.setVal(G_DataType.ModelLevel, 3);
            GameDataManager.setVal(G_DataType.CurrentModelLvStar, 2);
            GameDataManager.setVal(G_DataType.BackPack, 4);
            GameDataManager.ResetInGame();
        }
        finally
        {
            GameEventDispatcher.removeListener(G_TaskProgressChangeEvent.Tag, count);
        }
        // The level-mode slots keep 3, 2 and 4 through ResetInGame.
        Assert.Equal(0, events);
        Assert.Equal(3, GameDataManager.getVali(G_DataType.ModelLevel));
        Assert.Equal(2, GameDataManager.getVali(G_DataType.CurrentModelLvStar));
        Assert.Equal(4, GameDataManager.getVali(G_DataType.BackPack));
    }

    [Fact]
    public void GameValues_ChangeEventFiresAfterTheWrite()
    {
        // Starts at int.MinValue so only a call from the listener can produce the 5 and 7 checked
        // below.
        int seen = int.MinValue;
        int calls = 0;
        // The handler reads the slot itself, so seeing the new value proves that the write happens
        // before the event is dispatched.
        OnGameEvent onHealth = (s, e) => { calls++; seen = GameDataManager.getVali(G_DataType.Health); };
        GameEventDispatcher.addListener(G_HealthEvent.Tag, onHealth);
        try
        {
            GameDataManager.setVal(G_DataType.Health, 5);
            Assert.Equal(5, seen);
            GameDataManager.addVal(G_DataType.Health, 2);
            Assert.Equal(7, seen);
            // A slot without an event fires nothing.
            GameDataManager.setVal(G_DataType.Score_Level, 1);
            Assert.Equal(2, calls);
        }
        finally
        {
            GameEventDispatcher.removeListener(G_HealthEvent.Tag, onHealth);
        }
    }

    // Job 3: add, dispatch, remove.
    [Fact]
    public void Events_AddDispatchRemove()
    {
        List<object> senders = new List<object>();
        GameEvent evt = new GameEvent("DataLayerTests.A");
        // The handler also checks that it receives the very event instance that was dispatched.
        OnGameEvent h = (s, e) => { Assert.Same(evt, e); senders.Add(s); };

        GameEventDispatcher.addListener("DataLayerTests.A", h);
        // The second add of the same handler is ignored: one dispatch records one sender.
        GameEventDispatcher.addListener("DataLayerTests.A", h);
        GameEventDispatcher.dispatcherEvent("me", evt);
        Assert.Equal(new object[] { "me" }, senders);

        // One removal is enough after the double add: afterwards neither this event nor a null
        // event reaches the handler, so senders keeps a single entry.
        GameEventDispatcher.removeListener("DataLayerTests.A", h);
        GameEventDispatcher.dispatcherEvent("me", evt);
        GameEventDispatcher.dispatcherEvent("me", null);
        Assert.Single(senders);
    }

    [Fact]
    public void Events_RemovalDuringDispatchIsDeferred()
    {
        const string tag = "DataLayerTests.B";
        List<string> calls = new List<string>();
        OnGameEvent second = null;
        OnGameEvent first = null;
        first = (s, e) =>
        {
            calls.Add("first");
            // Removing both handlers while the dispatch is running must not stop second from being
            // called this time.
            GameEventDispatcher.removeListener(tag, first);
            GameEventDispatcher.removeListener(tag, second);
        };
        second = (s, e) => calls.Add("second");
        GameEventDispatcher.addListener(tag, first);
        GameEventDispatcher.addListener(tag, second);

        GameEventDispatcher.dispatcherEvent(null, new GameEvent(tag));
        Assert.Equal(new[] { "first", "second" }, calls);

        // The removals take effect once the dispatch ends: the next dispatch calls neither
        // handler, so calls stays at 2.
        GameEventDispatcher.dispatcherEvent(null, new GameEvent(tag));
        Assert.Equal(2, calls.Count);
    }

    [Fact]
    public void Events_RemovalAfterANestedDispatchIsStillDeferred()
    {
        const string tag = "DataLayerTests.D";
        List<string> calls = new List<string>();
        OnGameEvent second = null;
        // first dispatches another tag from inside the outer dispatch, and that inner dispatch
        // finishes before second runs.
        OnGameEvent first = (s, e) => { calls.Add("first"); GameEventDispatcher.dispatcherEvent(null, new GameEvent("DataLayerTests.E")); };
        // second removes itself after the inner dispatch has ended but while the outer one is
        // still running, and third must still be called.
        second = (s, e) => { calls.Add("second"); GameEventDispatcher.removeListener(tag, second); };
        OnGameEvent third = (s, e) => calls.Add("third");
        GameEventDispatcher.addListener(tag, first);
        GameEventDispatcher.addListener(tag, second);
        GameEventDispatcher.addListener(tag, third);
        try
        {
            GameEventDispatcher.dispatcherEvent(null, new GameEvent(tag));
            Assert.Equal(new[] { "first", "second", "third" }, calls);
        }
        finally
        {
            // second has already removed itself, so only first and third are left to remove.
            GameEventDispatcher.removeListener(tag, first);
            GameEventDispatcher.removeListener(tag, third);
        }
    }

    [Fact]
    public void Events_ListenerAddedDuringDispatchWaitsForTheNext()
    {
        const string tag = "DataLayerTests.C";
        int late = 0;
        OnGameEvent lateHandler = (s, e) => late++;
        // adder runs on every dispatch and adds lateHandler each time; the repeat add has no
        // effect, as Events_AddDispatchRemove shows, so one removal below clears it.
        OnGameEvent adder = (s, e) => GameEventDispatcher.addListener(tag, lateHandler);
        GameEventDispatcher.addListener(tag, adder);
        try
        {
            GameEventDispatcher.dispatcherEvent(null, new GameEvent(tag));
            // lateHandler, added during the first dispatch, is not called in it and runs only from
            // the second dispatch on.
            Assert.Equal(0, late);
            GameEventDispatcher.dispatcherEvent(null, new GameEvent(tag));
            Assert.Equal(1, late);
        }
        finally
        {
            GameEventDispatcher.removeListener(tag, adder);
            GameEventDispatcher.removeListener(tag, lateHandler);
        }
    }

    // Job 4: log levels.
    [Fact]
    public void Log_PrintsOnlyTheChosenLevels()
    {
        string output = Capture(() =>
        {
            // The flags combine: Debug | Error prints the d and e lines but not the w line, and
            // Warining alone prints only the w line.
            Log.SetPrintLogTypes(PrintLogLevel.Debug | PrintLogLevel.Error);
            Log.d("debug line");
            Log.w("warning line");
            Log.e("error line");
        });
        Assert.Contains("debug line", output);
        Assert.DoesNotContain("warning line", output);
        Assert.Contains("error line", output);

        output = Capture(() =>
        {
            Log.SetPrintLogTypes(PrintLogLevel.Warining);
            Log.d("debug line");
            Log.w("warning line");
            Log.e("error line");
        });
        Assert.DoesNotContain("debug line", output);
        Assert.Contains("warning line", output);
        Assert.DoesNotContain("error line", output);
    }

    [Fact]
    public void Log_ExceptionWritesItsStackTrace()
    {
        Exception thrown;
        // The exception is thrown and caught here so that it carries a stack trace naming this
        // test method; an exception that is only constructed has none.
        try { throw new InvalidOperationException("the message"); }
        catch (Exception ex) { thrown = ex; }

        string output = Capture(() =>
        {
            Log.SetPrintLogTypes(PrintLogLevel.Error);
            // A null exception must be accepted without throwing.
            Log.e(thrown);
            Log.e((Exception)null);
        });
        // The exception overload writes the stack trace, which names this method, but not the
        // message.
        Assert.Contains(nameof(Log_ExceptionWritesItsStackTrace), output);
        Assert.DoesNotContain("the message", output);

        output = Capture(() =>
        {
            // With no levels set, nothing is printed, exceptions included.
            Log.SetPrintLogTypes((PrintLogLevel)0);
            Log.e(thrown);
            Log.e("error line");
        });
        Assert.Equal("", output);
    }

    static string Capture(Action action)
    {
        // Both console streams go to one writer so the lines are captured whichever stream Log
        // uses; the old writers are restored in finally even if the action throws.
        TextWriter oldOut = Console.Out, oldErr = Console.Error;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        Console.SetError(writer);
        try { action(); }
        finally { Console.SetOut(oldOut); Console.SetError(oldErr); }
        return writer.ToString();
    }

    // Job 5: Encode/Decode round trip (the level map keeps its stamina timer this way).
    [Fact]
    public void MD5Code_RoundTrip()
    {
        // The encoded key differs from the input yet decodes back to it exactly, so Encode is
        // reversible.
        string key = MD5Code.Encode("last_physic_add_time");
        Assert.NotEqual("last_physic_add_time", key);
        Assert.Equal("last_physic_add_time", MD5Code.Decode(key));
    }
}
