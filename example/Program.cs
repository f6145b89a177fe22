// Does the game's part: makes the dispenser from the mod's def, fills its hopper, uses both jobs.
using System;
using System.Linq;
using System.Xml.Linq;
using FoodTypeDispenser;
using RimWorld;
using Verse;

// Reads the single thingClass element from the def file and resolves its text to a type in
// GetFood's assembly; Single throws unless exactly one such element exists.
GetFood dispenser = (GetFood)ThingMaker.MakeThing(new ThingDef { thingClass = typeof(GetFood).Assembly.GetType(XDocument.Load("Defs/ThingDefs/FoodTypeDispenser.xml").Descendants("thingClass").Single().Value), building = new BuildingProperties() });
foreach (string arg in args)
{
	// Each argument has the form defName:count, and an argument without the count part throws.
	Thing feed = ThingMaker.MakeThing(new ThingDef { defName = arg.Split(':')[0] });
	feed.stackCount = int.Parse(arg.Split(':')[1]);
	dispenser.hopperFeed.Add(feed);
}
for (int i = 0; i < 4; i++)
{
	// Last picks the dispenser's own command, which comes after the base gizmos.
	Command_Action gizmo = (Command_Action)dispenser.GetGizmos().Last();
	Thing meal = dispenser.TryDispenseFood();
	Console.WriteLine($"{gizmo.defaultLabel}: {(meal == null ? "none" : meal.def.defName + " of " + string.Join(", ", meal.TryGetComp<CompIngredients>().ingredients.Select(feed => feed.defName)))}");
	// Invoking the action moves the label and the next dispense on to another food type.
	gizmo.action();
}
