using System;
using System.IO;
using System.Linq;
using System.Net;
using JalvoFen.CommonControls.HelperClasses;
using JalvoFen.Wpf.Styles;
using Newtonsoft.Json;
using Xunit;

namespace JalvoFen.Tests
{
    public class WpfPartsTests
    {
        public class Item
        {
            public string Name { get; set; }
            public Item Next { get; set; }
        }

        [Fact]
        public void ThemesAreListedWithTheCommonResources()
        {
            var themes = new AvailableThemeResources();
            Assert.IsType<CommonTheme>(themes.CommonResources);
            Assert.Equal(new[] { "Light LightTheme", "Dark DarkTheme" }, themes.ThemesResources.Select(t => t.Key + " " + t.Value.GetType().Name));
        }

        [Fact]
        public void JsonIsReadFromFilesAndUrls()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, JsonDeserializer<Item>.Serialize(new[] { new Item { Name = "a" }, new Item { Name = "b" } }));
            Assert.Equal(new[] { "a", "b" }, JsonDeserializer<Item>.DeserializeJsonFromPathList(path).ConvertAll(i => i.Name));

            File.WriteAllText(path, "{\"Name\":\"c\"}");
            Assert.Equal("c", JsonDeserializer<Item>.DeserializeJsonFromPath(path).Name);
            Assert.Equal("c", JsonDeserializer<Item>.DeserializeJsonFromUrl(new Uri(path).AbsoluteUri).Name);
            Assert.Equal("d", JsonDeserializer<Item>.DeserializeJson("{\"Name\":\"d\"}").Name);
        }

        [Fact]
        public void BadJsonGivesDefaultOrThrowsAsEachHelperSays()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "{ not json");
            Assert.Null(JsonDeserializer<Item>.DeserializeJson("{ not json"));
            Assert.Null(JsonDeserializer<Item>.DeserializeJsonFromUrl(new Uri(path).AbsoluteUri));
            Assert.ThrowsAny<JsonException>(() => JsonDeserializer<Item>.DeserializeJsonFromPath(path));
            Assert.Throws<WebException>(() => JsonDeserializer<Item>.DeserializeJsonFromUrl(new Uri(path + ".missing").AbsoluteUri));

            var loop = new Item();
            loop.Next = loop;
            Assert.Null(JsonDeserializer<Item>.Serialize(loop));
        }
    }
}
