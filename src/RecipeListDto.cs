/*
 * Wraps one recipe in an object that raises PropertyChanged when its Recipe reference is replaced,
 * so bound views can refresh.
 */
using System.ComponentModel;

namespace CakeRecipes
{
    public class RecipeListDto : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Private Fields

        private RecipeDto recipe;

        #endregion Private Fields

        #region Properties

        public RecipeDto Recipe
        {
            get
            {
                return recipe;
            }
            set
            {
                // This is a reference comparison: assigning the same instance raises nothing,
                // while a different instance with equal contents still raises the event.
                if (recipe == value)
                    return;

                this.recipe = value;

                this.OnPropertyChanged(this, "Recipe");
            }
        }
        
        #endregion Properties

        #region Constructors and Destructors

        public RecipeListDto()
        {
        }

        #endregion Constructors and Destructors

        #region Private Methods

        private void OnPropertyChanged(object sender, string propertyName)
        {
            // Nothing happens when no handler is attached; the setter always passes this object as
            // the sender.
            if (this.PropertyChanged != null)
                this.PropertyChanged(sender, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

    }
}
