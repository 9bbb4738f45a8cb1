/*
 * Holds the recipe list, a busy flag and the result of the last load, raising PropertyChanged on
 * each change so bound views update. The constructor loads once, synchronously. RefreshCommand
 * loads again one second later through a device timer. IsBusy guards the refresh, so a refresh
 * requested while one is pending is dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using System.Collections.ObjectModel;

namespace CakeRecipes
{
    public class MainPageViewModel : INotifyPropertyChanged
    {
        ObservableCollection<RecipeListDto> recipeList { get; set; }
        public ObservableCollection<RecipeListDto> RecipeList
        {
            get { return recipeList; }
            set
            {
                // Setters compare before assigning, so setting the same value raises no
                // PropertyChanged. RecipeList compares by reference, so a new collection with
                // equal contents still notifies.
                if (recipeList == value)
                    return;

                recipeList = value;
                OnPropertyChanged(this, "RecipeList");
            }
        }

        bool isBusy;
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                if (isBusy == value)
                    return;

                isBusy = value;
                OnPropertyChanged(this, "IsBusy");
            }
        }

        bool apiResult;
        public bool ApiResult
        {
            get { return apiResult; }
            set
            {
                if (apiResult == value)
                    return;

                apiResult = value;
                OnPropertyChanged(this, "ApiResult");
            }
        }

        ICommand refreshCommand;
        public System.Windows.Input.ICommand RefreshCommand
        {
            get
            {
                // The command is created on first read and cached, so every binding gets the same
                // instance.
                return refreshCommand ??
                          (refreshCommand = new Command(async () => await ExecuteRefreshCommand()));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(object sender, string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(sender, new PropertyChangedEventArgs(propertyName));
            }
        }

        public MainPageViewModel()
        {
            RecipeList = new ObservableCollection<RecipeListDto>();
            // The load runs inside the constructor, so construction waits for the first CallApi to
            // return.
            ApiResult = ApiCall();
        }

        bool ApiCall()
        {
            // d starts with the list already shown, so a failed load keeps it.
            var d = new RecipeData { RecipeList = new List<RecipeListDto>(RecipeList) };
            var recipieApi = new RecipieApi();
            var status = recipieApi.CallApi(Constants.RecipeApi, ref d);
            // Replacing the whole collection raises PropertyChanged for RecipeList, so the view
            // rebinds to the new items.
            RecipeList = new ObservableCollection<RecipeListDto>(d.RecipeList);

            return status;
        }

        async Task ExecuteRefreshCommand()
        {
            // IsBusy is cleared only inside the timer callback, so it stays true for at least the
            // one-second delay plus the load.
            if (IsBusy)
                return;

            IsBusy = true;

            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                ApiResult = ApiCall();
                IsBusy = false;

                // Returning false stops the timer, so the load runs once per refresh.
                return false;
            });
        }
    }
}
