using PelreLia;
using UnityEngine;
using Xunit;

namespace PelreLia.Tests
{
	public class ListsTests : PlayModeTest
	{
		static List AddList<T>(GameObject go, string id, params T[] items)
		{
			List list = Add<List>(go);
			list.id = id;
			list.type = typeof(T);
			foreach (T item in items)
			{
				if (item is int i) list.AddValue(i);
				else list.AddValue(item as Object);
			}
			return list;
		}

		static T AddListAction<T>(Program program, List list) where T : ListAction
		{
			return Set(program.AddAction<T>(), "_list", list);
		}

		static int[] Ints(List list)
		{
			int[] items = new int[list.Count];
			for (int i = 0; i < items.Length; i++) items[i] = list.GetIntAt(i);
			return items;
		}

		[Fact]
		public void ActionsChangeTheListAndFunctionsReadIt()
		{
			GameObject go = new GameObject("Scores");
			List list = AddList(go, "scores", 3, 1, 2);
			Variable item = AddVariable(go, "item", 0);
			Variable count = AddVariable(go, "count", 0);
			Variable json = AddVariable(go, "json", "");
			OnStart program = Add<OnStart>(go);
			Set(AddListAction<AddItemToList>(program, list), "_intValue", 7);
			InsertItemInList insert = AddListAction<InsertItemInList>(program, list);
			Set(insert, "_intValue", 5);
			Set(insert, "_index", List.BASE_INDEX);
			AddListAction<SortList>(program, list);
			RemoveItemFromList remove = AddListAction<RemoveItemFromList>(program, list);
			Set(remove, "_removal", RemoveItemFromList.RemovalType.FirstOccurrenceOf);
			Set(remove, "_intValue", 7);
			GetItemFromList get = AddListAction<GetItemFromList>(program, list);
			Set(get, "_index", List.BASE_INDEX + 1);
			Set(get, "_output", item);
			Set(AddListAction<GetListCount>(program, list), "_output", count);
			Set(AddListAction<GetJSONFromList>(program, list), "_output", json);
			If check = program.AddAction<If>();
			ItemCountCondition condition = check.AddCondition<ItemCountCondition>();
			Set(condition, "_list", list);
			Set(condition, "_intValue", 4);
			check.AddAction<LogMessage>("", 1).message = "four items";
			Player.Play();
			Player.Frame();
			Assert.Equal(new[] { 1, 2, 3, 5 }, Ints(list));
			Assert.Equal(2, item.intValue);
			Assert.Equal(4, count.intValue);
			Assert.Equal("[1,2,3,5]", json.stringValue);
			Assert.Equal(new[] { "four items" }, Lines());
		}

		static GameObject At(string name, float x)
		{
			GameObject go = new GameObject(name);
			go.transform.position = new Vector3(x, 0, 0);
			return go;
		}

		[Fact]
		public void ObjectListsCheckTheirTypeAndIndexes()
		{
			GameObject a = At("A", 1), b = At("B", 5), c = At("C", -9);
			GameObject go = new GameObject("Lists");
			List objects = AddList(go, "objects", a, b, c);
			List transforms = AddList(go, "transforms", a.transform, b.transform, c.transform);
			Variable nearest = AddVariable(go, "nearest", go);
			Variable farthest = AddVariable(go, "farthest", go);
			Variable index = AddVariable(go, "index", 0);
			Variable item = AddVariable(go, "item", go);
			OnStart program = Add<OnStart>(go);
			GetNearest near = AddListAction<GetNearest>(program, objects);
			Set(near, "_referenceType", GetNearest.ReferenceType.ToPoint);
			Set(near, "_referencePoint", new Vector3(4, 0, 0));
			Set(near, "_output", nearest);
			GetFarthest far = AddListAction<GetFarthest>(program, transforms);
			Set(far, "_referenceType", GetFarthest.ReferenceType.Transform);
			Set(far, "_reference", a.transform);
			Set(far, "_output", farthest);
			GetIndexOfItemInList indexOf = AddListAction<GetIndexOfItemInList>(program, objects);
			Set(indexOf, "_objectValue", c);
			Set(indexOf, "_output", index);
			Set(AddListAction<GetLastItemFromList>(program, objects), "_output", item);
			GetItemFromList outside = AddListAction<GetItemFromList>(program, objects);
			Set(outside, "_index", List.BASE_INDEX + 3);
			Set(outside, "_output", item);
			SetItemInList setOutside = AddListAction<SetItemInList>(program, objects);
			Set(setOutside, "_index", List.BASE_INDEX + 3);
			Set(setOutside, "_objectValue", a);
			RemoveItemFromList remove = AddListAction<RemoveItemFromList>(program, transforms);
			Set(remove, "_index", List.BASE_INDEX);
			Player.Play();
			Player.Frame();
			Assert.Same(b, nearest.objectValue);
			Assert.Same(c, farthest.objectValue);
			Assert.Equal(List.BASE_INDEX + 2, index.intValue);
			Assert.Same(c, item.objectValue);
			Assert.Equal(3, objects.Count);
			Assert.Equal(new Object[] { b.transform, c.transform }, new[] { transforms.GetObjectAt(0), transforms.GetObjectAt(1) });
		}

		[Fact]
		public void FindAndHierarchyFillAListThatResizes()
		{
			GameObject root = new GameObject("Root");
			GameObject enemy = new GameObject("Enemy");
			enemy.SetParent(root);
			GameObject hidden = new GameObject("Enemy");
			hidden.SetParent(root);
			hidden.SetActive(false);
			GameObject tagged = new GameObject("Tagged");
			tagged.tag = "Player";
			GameObject go = new GameObject("Lists");
			List found = AddList<GameObject>(go, "found");
			List tags = AddList<GameObject>(go, "tags");
			List hierarchy = AddList<GameObject>(go, "hierarchy");
			OnStart program = Add<OnStart>(go);
			FindGameObjects byName = AddListAction<FindGameObjects>(program, found);
			Set(byName, "_queryType", FindGameObjects.QueryType.WithName);
			Set(byName, "_name", "Enemy");
			Set(AddListAction<FindGameObjects>(program, tags), "_tag", "Player");
			// Searching again replaces the results
			Set(AddListAction<FindGameObjects>(program, tags), "_tag", "Player");
			AddHierarchyToList add = AddListAction<AddHierarchyToList>(program, hierarchy);
			Set(add, "_hierarchyRoot", root);
			Set(add, "_onlyActive", true);
			Set(AddListAction<ResizeList>(program, found), "_size", 1);
			Set(AddListAction<ResizeList>(program, tags), "_size", 3);
			Player.Play();
			Player.Frame();
			Assert.Equal(new Object[] { enemy }, new[] { found.GetObjectAt(0) });
			Assert.Equal(new Object[] { root, enemy }, new[] { hierarchy.GetObjectAt(0), hierarchy.GetObjectAt(1) });
			Assert.Equal(2, hierarchy.Count);
			Assert.Equal(new Object[] { tagged, null, null }, new[] { tags.GetObjectAt(0), tags.GetObjectAt(1), tags.GetObjectAt(2) });
		}

		[Fact]
		public void ListActionsChangeEveryListedObject()
		{
			GameObject a = new GameObject("A"), b = new GameObject("B"), doomed = new GameObject("Doomed");
			b.SetActive(false);
			Light light = a.AddComponent<Light>();
			BoxCollider box = a.AddComponent<BoxCollider>();
			Rigidbody body = a.AddComponent<Rigidbody>();
			Rigidbody2D body2D = b.AddComponent<Rigidbody2D>();
			GameObject go = new GameObject("Lists");
			List objects = AddList(go, "objects", a, b);
			List destroyed = AddList(go, "destroyed", doomed);
			List lights = AddList<Component>(go, "lights", light);
			List boxes = AddList<Component>(go, "boxes", box);
			List bodies = AddList<Component>(go, "bodies", body, body2D);
			OnStart program = Add<OnStart>(go);
			AddListAction<ActivateGameObjectsInList>(program, objects);
			AddListAction<DestroyGameObjectsInList>(program, destroyed);
			AddListAction<DisableBehavioursInList>(program, lights);
			AddListAction<DisableComponentsInList>(program, boxes);
			AddListAction<SleepList>(program, bodies);
			Set(program.AddAction<Wait>(), "_duration", 0.1f);
			AddListAction<DeactivateGameObjectsInList>(program, objects);
			AddListAction<EnableBehavioursInList>(program, lights);
			AddListAction<EnableComponentsInList>(program, boxes);
			AddListAction<WakeUpList>(program, bodies);
			Player.Play();
			Player.Frame();
			Assert.True(a.activeSelf && b.activeSelf);
			Assert.True(doomed == null);
			Assert.False(light.enabled || box.enabled);
			Assert.True(body.IsSleeping() && body2D.IsSleeping());
			Player.Frames(6);
			Assert.False(a.activeSelf || b.activeSelf);
			Assert.True(light.enabled && box.enabled);
			Assert.False(body.IsSleeping() || body2D.IsSleeping());
		}
	}
}
