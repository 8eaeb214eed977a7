/*
 * Exercises the object helpers: copying between types, query strings, clearing properties by
 * qualified name, attribute lookup, mapping, reflection-based column selection, ChangeTracking
 * logs, JSON, tree building, array helpers, enum descriptions and ALException. Each test uses
 * small nested classes, so the expected result follows from their attributes and types.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using RALNOZA.Utils;

namespace RALNOZA.Tests
{
    public class ObjectTests
    {
        public class Source
        {
            public Guid Id { get; set; }
            public Guid ProvidersId { get; set; }
            public string Name { get; set; }
            public string Note { get; set; }
            public int Age { get; set; }
            /// <summary>
            /// Level is int? here but int on Target, which is how the copy test shows a type
            /// mismatch being skipped.
            /// </summary>
            public int? Level { get; set; }
        }

        public class Target
        {
            public Guid Id { get; set; }
            public Guid ProvidersId { get; set; }
            [Required, DisplayName("名称")]
            public string Name { get; set; }
            public string Note { get; set; }
            public int Age { get; set; }
            public int Level { get; set; }
        }

        [Fact]
        public void CopyTo_SkipsNullsOtherTypesAndIds()
        {
            var source = new Source { Id = Guid.NewGuid(), ProvidersId = Guid.NewGuid(), Name = "new", Age = 5, Level = 3 };
            var target = new Target { Id = Guid.NewGuid(), ProvidersId = Guid.NewGuid(), Note = "kept", Level = 1 };
            var (id, providersId) = (target.Id, target.ProvidersId);

            // Name and Age are copied. Note stays because the source value is null, Level stays
            // because int? does not match int, and both ids are left alone by default.
            source.CopyTo(target);
            Assert.Equal((id, providersId), (target.Id, target.ProvidersId));
            Assert.Equal(("new", "kept", 5, 1), (target.Name, target.Note, target.Age, target.Level));

            // With ignoreId false, Id and ProvidersId are copied too.
            source.CopyTo(target, ignoreId: false);
            Assert.Equal((source.Id, source.ProvidersId), (target.Id, target.ProvidersId));
        }

        [Fact]
        public void ToUriParam_LeavesOutNullsAndEncodesValues()
        {
            // Null members are left out and values are form-encoded, so a space becomes +; with
            // only nulls the result is empty.
            Assert.Equal("A=1&C=x+y", new { A = 1, B = (string)null, C = "x y" }.ToUriParam());
            Assert.Equal("", new { B = (string)null }.ToUriParam());
        }

        [Fact]
        public void ClearProperties_RestrictedAllowedAndRequired()
        {
            var target = new Target { Name = "n", Note = "x", Age = 3 };
            // The first list names the properties to clear and the second the ones allowed to keep
            // their value, so Name survives while Note and Age are reset.
            target.ClearProperties(new[] { "Target.Note", "Target.Name", "Target.Age" }, new[] { "Target.Name" });
            Assert.Equal(("n", null, 0), (target.Name, target.Note, target.Age));

            target = new Target { Name = "n", Note = "x" };
            // Cleared this way, the Required Name becomes an empty string while Note becomes null.
            target.ClearProperties("Target.Name", "Target.Note");
            Assert.Equal(("", null), (target.Name, target.Note));
        }

        [Fact]
        public void GetAttributeFrom_PropertyAttributeOrNull()
        {
            Assert.Equal("名称", new Target().GetAttributeFrom<DisplayNameAttribute>("Name").DisplayName);
            // A property without the attribute gives null.
            Assert.Null(new Target().GetAttributeFrom<DisplayNameAttribute>("Note"));
        }

        public class Dto
        {
            public string Name { get; set; }
            public int Age { get; set; }
        }

        [Fact]
        public void Map_TinyMapperAndAutoMapper()
        {
            var source = new Source { Name = "a", Age = 2 };
            var one = source.Map<Source, Dto>();
            Assert.Equal(("a", 2), (one.Name, one.Age));
            var list = new List<Source> { source, new() { Name = "b" } }.Map<Source, Dto>();
            Assert.Equal(new[] { "a", "b" }, list.Select(d => d.Name));

            // MapTo takes the destination type first and the source second, the reverse of Map.
            Assert.Equal(("a", 2), source.MapTo<Dto, Source>() is var m ? (m.Name, m.Age) : default);
            Assert.Equal(new[] { "a", "b" }, new[] { source, new() { Name = "b" } }.MapToList<Source, Dto>().Select(d => d.Name));
            // A null source maps to null, and a null array maps to an empty list.
            Assert.Null(((Source)null).MapTo<Dto, Source>());
            Assert.Empty(((Source[])null).MapToList<Source, Dto>());
        }

        [Fact]
        public void ReflectionHelper_PicksAndRemovesColumns()
        {
            Assert.Equal(6, ReflectionHelper.GetProperties(typeof(Target)).Length);
            // A name list returns matches in the list's order and skips names that do not exist.
            Assert.Equal(new[] { "Age", "Name" }, ReflectionHelper.GetProperties(typeof(Target), new[] { "Age", "missing", "Name" }).Select(p => p.Name));
            Assert.Equal(new[] { "Id", "ProvidersId", "Note", "Level" }, ReflectionHelper.GetRemoveProperties(typeof(Target), new[] { "Name", "Age" }).Select(p => p.Name));
            // The remove variants keep declaration order; RemoveColumns returns the remaining
            // names instead of PropertyInfo values.
            Assert.Equal(new[] { "Id", "ProvidersId", "Name", "Note" }, ReflectionHelper.RemoveColumns(new Target(), new[] { "Age", "Level" }));
        }

        public class Tracked
        {
            [ChangeTracking("姓名")]
            public string Name { get; set; }
            [ChangeTracking("备注", true)]
            public string Note { get; set; }
            public int Age { get; set; }
            [ChangeTracking("生日")]
            public DateTime? Birthday { get; set; }
        }

        [ChangeTracking]
        public class AllTracked
        {
            public string Name { get; set; }
            [ChangeTracking(true)]
            public string Secret { get; set; }
            [ChangeTracking("时间")]
            public DateTime Time { get; set; }
        }

        [Fact]
        public void GetPropertyLogs_TracksMarkedPropertiesOrWholeClass()
        {
            // Only Birthday is logged. Name goes from null to empty, which counts as no change;
            // Note's attribute passes true; Age has no attribute.
            var logs = new Tracked { Name = null, Note = "a", Age = 1, Birthday = new DateTime(2000, 1, 2) }
                .GetPropertyLogs(new Tracked { Name = "", Note = "b", Age = 2, Birthday = new DateTime(2000, 1, 3, 8, 0, 0) }).ToList();
            var log = Assert.Single(logs);
            // A value at midnight is written as a date only, while a value with a time also gets
            // hours, minutes and seconds.
            Assert.Equal(("Birthday", "生日", "2000-01-02", "2000-01-03 08:00:00"), (log.PropertyName, log.DisplayName, log.OldValue, log.NewValue));

            var old = new AllTracked { Name = "a", Secret = "x", Time = new DateTime(2020, 1, 5) };
            var changed = new AllTracked { Name = "b", Secret = "y", Time = new DateTime(2020, 1, 6) };
            // A class-level ChangeTracking tracks every property except Secret, whose attribute
            // passes true; without a display name the property name is used.
            Assert.Equal(new[] { ("Name", "Name"), ("Time", "时间") }, old.GetPropertyLogs(changed).Select(l => (l.PropertyName, l.DisplayName)));
            // Naming a property limits the log to that property.
            Assert.Equal(new[] { "a" }, old.GetPropertyLogs(changed, "Name").Select(l => l.OldValue));
        }

        [Fact]
        public void Json_LeavesOutNullsAndOptionallyDefaults()
        {
            var dto = new { Name = (string)null, Age = 0, Text = "x" };
            Assert.Equal("{\"Age\":0,\"Text\":\"x\"}", dto.ToJson());
            // Nulls are always left out, and passing true also leaves out defaults such as 0.
            Assert.Equal("{\"Text\":\"x\"}", dto.ToJson(true));
            Assert.Equal(3, "{\"Name\":\"a\",\"Age\":3}".ToObject<Dto>().Age);
            // Text that is not JSON, read as a string, comes back unchanged.
            Assert.Equal("not json", "not json".ToObject<string>());
        }

        public class Node : ITreeNode
        {
            public Guid Id { get; set; }
            public Guid ParentId { get; set; }
            public List<Node> Children { get; private set; }
            public Guid GetId() => Id;
            public Guid GetParentId() => ParentId;
            /// <summary>
            /// The builder hands over an untyped IList, so each item is cast back to Node.
            /// </summary>
            public void SetChildren(IList children) => Children = children.Cast<Node>().ToList();
        }

        [Fact]
        public void TreeBuild_RootsChildrenAndRootId()
        {
            var root = new Node { Id = Guid.NewGuid() };
            var child = new Node { Id = Guid.NewGuid(), ParentId = root.Id };
            var leaf = new Node { Id = Guid.NewGuid(), ParentId = child.Id };
            var orphan = new Node { Id = Guid.NewGuid(), ParentId = Guid.NewGuid() };
            var nodes = new List<Node> { leaf, child, orphan, root };

            // Only root comes back. Orphan's parent is not in the list, so orphan appears nowhere,
            // and leaf coming before its parent does not matter.
            var tree = new TreeBuildUtil<Node>().Build(nodes);
            Assert.Same(root, Assert.Single(tree));
            Assert.Same(leaf, Assert.Single(Assert.Single(root.Children).Children));
            // A node without children gets an empty list, not null.
            Assert.Empty(leaf.Children);

            var util = new TreeBuildUtil<Node>();
            // Making root's id the root parent id turns child into the only top-level node.
            util.SetRootParentId(root.Id);
            Assert.Same(child, Assert.Single(util.Build(nodes)));
        }

        [Fact]
        public void ArrayUtils_EmptyContainsAndSplit()
        {
            Assert.True(ArrayUtils.IsNullOrEmpty<int>(null));
            Assert.True(ArrayUtils.IsNullOrEmpty(new int[0]));
            Assert.False(ArrayUtils.IsNullOrEmpty(new[] { 1 }));
            // Contains ignores case, and a blank value or a null array gives false.
            Assert.True(ArrayUtils.Contains(new[] { "Name", "Age" }, "name"));
            Assert.False(ArrayUtils.Contains(new[] { "Name" }, " "));
            Assert.False(ArrayUtils.Contains(null, "Name"));
            // Seven items in chunks of three give 3, 3 and 1.
            Assert.Equal(new[] { 3, 3, 1 }, ArrayUtils.Split(Enumerable.Range(0, 7), 3).Select(c => c.Length));
        }

        private enum Labelled
        {
            [Description("已完成")]
            Done,
            Open
        }

        [Fact]
        public void GetDescription_FromAttributeOrName()
        {
            Assert.Equal("已完成", Labelled.Done.GetDescription());
            Assert.Equal("Open", Labelled.Open.GetDescription());
            // A value with no enum member comes back as its number.
            Assert.Equal("5", ((Labelled)5).GetDescription());
        }

        [Fact]
        public void ALException_CarriesErrorInData()
        {
            var ex = new ALException("出错了", 400);
            Assert.Equal(("出错了", (object)400), (ex.Error.Message, ex.Error.Code));
            // The Error object is also stored in Data under error, and it serializes with
            // lower-case names, code before message.
            Assert.Same(ex.Error, ex.Data["error"]);
            Assert.Equal("{\"code\":400,\"message\":\"出错了\"}", ex.Error.ToJson());
        }
    }
}
