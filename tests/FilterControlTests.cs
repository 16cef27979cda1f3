using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Xunit;

namespace LocBamlFileEditor.Tests
{
    public class FilterControlTests
    {
        /// <summary>
        /// The select-all row and every check box follow IsSelected through PropertyChanged.
        /// </summary>
        [Fact]
        public void SettingIsSelectedRaisesPropertyChangedAndHoldsTheValue()
        {
            FilterElement element = new FilterElement("Name", true);
            List<string> raised = new List<string>();
            element.PropertyChanged += (object sender, PropertyChangedEventArgs e) => raised.Add(e.PropertyName);

            element.IsSelected = null;

            Assert.Equal(new[] { "IsSelected" }, raised);
            Assert.Null(element.IsSelected);
        }

        /// <summary>
        /// The select-all row is told apart by this text, so it must resolve from the built library.
        /// </summary>
        [Fact]
        public void SelectAllTextResolvesFromTheBuiltLibrary()
        {
            PropertyInfo property = typeof(FilterElement).Assembly
                .GetType("LocBamlFileEditor.Properties.Resources", true)
                .GetProperty("strSelectAllText", BindingFlags.Static | BindingFlags.NonPublic);

            string text = (string)property.GetValue(null);

            Assert.False(string.IsNullOrEmpty(text));
        }
    }
}
