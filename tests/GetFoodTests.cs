/*
 * Checks that a dispenser built through ThingMaker cycles its command through four meal types and
 * dispenses each from one hopper stack, then returns null once the stack runs short.
 */
using System.Linq;
using FoodTypeDispenser;
using RimWorld;
using Verse;
using Xunit;

public class GetFoodTests
{
	[Fact]
	public void DispensesEachTypeInTurn()
	{
		GetFood dispenser = (GetFood)ThingMaker.MakeThing(new ThingDef { thingClass = typeof(GetFood), building = new BuildingProperties() });
		Thing feed = ThingMaker.MakeThing(new ThingDef());
		feed.stackCount = 51;
		dispenser.hopperFeed.Add(feed);
		string[] labels = { "精致食物", "生存食品", "营养膏", "简单食物", "精致食物" };
		string[] meals = { "MealFine", "MealSurvivalPack", "MealNutrientPaste", "MealSimple" };
		// Stack left after each meal: 51-10=41, 41-20=21, 21-6=15, 15-10=5.
		int[] left = { 41, 21, 15, 5 };
		// Index 1 skips the single plain gizmo that the stub base class yields.
		Command_Action gizmo = (Command_Action)dispenser.GetGizmos().ElementAt(1);
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(labels[i], gizmo.defaultLabel);
			Thing meal = dispenser.TryDispenseFood();
			Assert.Equal(meals[i], meal.def.defName);
			Assert.Equal(new[] { feed.def }, meal.TryGetComp<CompIngredients>().ingredients);
			Assert.Equal(left[i], feed.stackCount);
			gizmo.action();
			gizmo = (Command_Action)dispenser.GetGizmos().ElementAt(1);
		}
		Assert.Equal(labels[4], gizmo.defaultLabel);
		// Five units are too few for the fine meal, so nothing is made and the stack stays.
		Assert.Null(dispenser.TryDispenseFood());
		Assert.Equal(5, feed.stackCount);
	}
}
