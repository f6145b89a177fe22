/*
 * A nutrient paste dispenser that serves one of four meal kinds, chosen by status (1 to 4).
 * TryDispenseFood maps status to a feed cost, draws hopper stacks until that cost is met, then
 * builds the matching meal and records each drawn feed def as an ingredient. GetGizmos adds one
 * button showing the current choice; pressing it cycles status 1→2→3→4→1, and the next dispense
 * uses the new value.
 */
using System.Collections.Generic;
using System.Linq;
using Verse;
using Verse.Sound;
using UnityEngine;
using RimWorld;


namespace FoodTypeDispenser
{
	[StaticConstructorOnStartup]
	public class GetFood : Building_NutrientPasteDispenser
	{
		/// <summary>
		/// Starts at 3 (fine meal). Any value other than 1 to 3 falls to the survival pack branch
		/// in both methods.
		/// </summary>
		public int status = 3;
		public static Texture2D UI1=ContentFinder<Texture2D>.Get("UI/Food1",true);
		public static Texture2D UI2=ContentFinder<Texture2D>.Get("UI/Food2",true);
		public static Texture2D UI3=ContentFinder<Texture2D>.Get("UI/Food3",true);
		public static Texture2D UI4=ContentFinder<Texture2D>.Get("UI/Food4",true);
		Thing meal = ThingMaker.MakeThing(ThingDefOf.MealFine);
		
		public override Thing TryDispenseFood()
		{
			if (!base.CanDispenseNow)
			{
				Log.Error("不能分配。");
				return null;
			}
			// Cost by status: 1 takes 6, 2 or 3 take 10, anything else takes 20.
			int foodNeededPerServing;
			if (this.status==1)
			{
				foodNeededPerServing = 6;
			}
			else if (status==2)
			{
				foodNeededPerServing = 10;
			}
			else if (status==3)
			{
				foodNeededPerServing = 10;
			}
			else
			{
				foodNeededPerServing = 20;
			}
			int gathered = 0;
			List<ThingDef> ingredients = new List<ThingDef>();
			do
			{
				Thing thing = base.FindFeedInAnyHopper();
				// Returns null when the summed stack count of hopperFeed is below what is still
				// needed.
				if (thing == null || hopperFeed.Sum(feed => feed.stackCount) < foodNeededPerServing - gathered)
				{
					Log.Error("储料器没有足够的食物。");
					return null;
				}
				// The cap is the full cost, not the remainder: with cost 10, stacks of 4 then 8
				// give gathered 4, then 12.
				int taken = Mathf.Min(thing.stackCount, foodNeededPerServing);
				gathered += taken;
				// One entry per stack drawn, so the same def can repeat.
				ingredients.Add(thing.def);
				thing.SplitOff(taken);
			}
			while (gathered < foodNeededPerServing);
			def.building.soundDispense.PlayOneShot(base.Position);
			if(this.status==1)
			{
				meal = ThingMaker.MakeThing(ThingDefOf.MealNutrientPaste);
			}
			else if(status==2)
			{
				meal = ThingMaker.MakeThing(ThingDefOf.MealSimple);
			}
			else if(status==3)
			{
				meal = ThingMaker.MakeThing(ThingDefOf.MealFine);
			}
			else
			{
				meal = ThingMaker.MakeThing(ThingDefOf.MealSurvivalPack);
			}
			CompIngredients compIngredients = meal.TryGetComp<CompIngredients>();
			for (int i = 0; i < ingredients.Count; i++)
			{
				compIngredients.RegisterIngredient(ingredients[i]);
			}
			return meal;
		}
		private void Food1()
		{
			this.status=2;
		}
		private void Food2()
		{
			this.status=3;
		}
		private void Food3()
		{
			this.status=4;
		}
		private void Food4()
		{
			this.status=1;
		}
		
		public override IEnumerable<Gizmo> GetGizmos()
		{
			List<Gizmo> result = new List<Gizmo>(base.GetGizmos());
			
			Command_Action command_Action = new Command_Action();
			// Icon and label show the current status; the action moves it on to the next.
			if(this.status==1)
			{
				command_Action.icon = UI1;
				command_Action.defaultDesc = "营养膏";
				command_Action.defaultLabel = "营养膏";
				command_Action.action = Food1;
			}
			else if(this.status==2)
			{
				command_Action.icon = UI2;
				command_Action.defaultDesc = "简单食物";
				command_Action.defaultLabel = "简单食物";
				command_Action.action = Food2;
			}
			else if(this.status==3)
			{
				command_Action.icon = UI3;
				command_Action.defaultDesc = "精致食物";
				command_Action.defaultLabel = "精致食物";
				command_Action.action = Food3;
			}
			else
			{
				command_Action.icon = UI4;
				command_Action.defaultDesc = "生存食品";
				command_Action.defaultLabel = "生存食品";
				command_Action.action = Food4;
			}
			
			command_Action.activateSound = SoundDefOf.Click;
			// A shared groupKey lets these buttons merge when several dispensers are selected.
			command_Action.groupKey =887767441;
			result.Add(command_Action);
			return result;
		}
	}
}
