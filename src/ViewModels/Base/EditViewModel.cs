/*
 * Base for pages that create or edit one entity of type T. InitializeAsync passes the "id"
 * parameter to Load, which either fetches the item from DataRepository or makes a new T, then
 * starts change tracking and fires OnAfterDataLoad. Saving goes through the private Save, reached
 * from SaveCommand or from leaving the page, which calls the subclass Validate and Save(T). The
 * shared ShouldSave flag turns false once the item is saved, unchanged or deleted, so later exits
 * skip saving.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Controls.UserDialogs.Maui;
using Dradavex.MyBoardGameCollection.Data;
using Dradavex.MyBoardGameCollection.Events;
using Dradavex.MyBoardGameCollection.Maui.Navigation;
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.Base
{
    public abstract class EditViewModel<T> : ViewModelBase where T : UserEntity, new()
    {
        public EditViewModel(INavigationService navigationService, IEventAggregator eventAggregator = null, IUserDialogs userDialogs = null)
            : base(navigationService, eventAggregator, userDialogs)
        {
        }

        /// <summary>
        /// Chains to the first constructor, then keeps the repository that Load fetches items from.
        /// </summary>
        public EditViewModel(INavigationService navigationService, DataRepository dataRepository, IEventAggregator eventAggregator = null, IUserDialogs userDialogs = null)
            : this(navigationService,eventAggregator, userDialogs)
        {
            DataRepository = dataRepository;
        }

        protected DataRepository DataRepository { get; set; }

        /// <summary>
        /// Gets or sets the call back for triggering something when the model is loaded and ready
        /// we need this for some view that need the data to load the layout
        /// </summary>
        public Action OnAfterDataLoad { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if save has to happen on exit
        /// </summary>
        protected bool ShouldSave { get; set; } = true;

        /// <summary>
        /// Action buttons show only for a new item and the delete icon only for an existing one,
        /// both hidden while loading or with no item; IsLoading and Item raise change for both
        /// because both read them.
        /// </summary>
        public bool ShowActionButtons => !IsLoading && Item != null && Item.IsNew;

        public bool ShowMenuIconDelete => !IsLoading && Item != null && !Item.IsNew;

        public bool IsNew
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public bool IsLoading
        {
            get { return GetValue<bool>(); }
            set
            {
                SetValue(value);
                RaisePropertyChanged(nameof(ShowActionButtons));
                RaisePropertyChanged(nameof(ShowMenuIconDelete));
            }
        }

        public string PageTitle
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public T Item
        {
            get { return GetValue<T>(); }
            set { SetValue(value); RaisePropertyChanged(nameof(ShowMenuIconDelete)); RaisePropertyChanged(nameof(ShowActionButtons)); }
        }

        /// <summary>
        /// Closes the page only when Save cleared ShouldSave, meaning it saved or found no changes;
        /// a validation error keeps ShouldSave true, so the page stays open showing the toast.
        /// </summary>
        public ICommand SaveCommand => GetCommand(async () => { await Save(); if (!ShouldSave) await Close(); });
        public ICommand DeleteCommand => GetCommand(async () => await ConfirmDelete(Item?.ToString()));

        protected abstract string Validate(T item);
        protected abstract Task Save(T item);
        protected abstract Task Delete(T item);

        /// <summary>
        /// A missing or empty id makes Load create a new item instead of fetching one.
        /// </summary>
        public async Task InitializeAsync(INavigationParameters parameters)
        {
            await Load(GetParameterValue<string>(parameters, "id"));
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            await CheckForItemDeleted(parameters);
        }
        /// <summary>
        /// Only existing items auto-save on leaving, and only while ShouldSave is still true; new
        /// items save only through SaveCommand.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            if (ShouldSave && Item != null && !Item.IsNew)
                await Save();
        }

        protected virtual async Task Load(string id)
        {
            try
            {
                // OnAfterDataLoad below runs while IsLoading is still true; the finally block
                // clears it even if fetching throws.
                IsLoading = true;

                if (!string.IsNullOrEmpty(id))
                {
                    Item = await DataRepository.GetByIdAsync<T>(id, true, false);
                    PageTitle = string.Format(Helper.GetTranslationText("Edit"), Item.ToString());
                    IsNew = false;
                }
                else
                {
                    IsNew = true;
                    Item = new T();
                }
                // Runs on whichever Item either branch produced, so HasChanges in Save checks that
                // same object.
                TrackChanges(Item);
                OnAfterDataLoad?.Invoke();
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Unchanged items skip validation and just clear ShouldSave; failed validation shows the
        /// message and leaves ShouldSave true; only a completed Save(T) clears it.
        /// </summary>
        private async Task Save()
        {
            if (!HasChanges(Item))
            {
                ShouldSave = false;
                return;
            }
            var validation = Validate(Item);
            if (!string.IsNullOrEmpty(validation))
            {
                ShowToast(validation, Constants.ToastType.Error);
                return;
            }
            Log($"Saving '{Item}");
            await Save(Item);
            ShouldSave = false;
        }

        /// <summary>
        /// The delete callback also clears ShouldSave, so leaving the page afterwards does not save
        /// the deleted item.
        /// </summary>
        private async Task<bool> CheckForItemDeleted(INavigationParameters parameters)
        {
            return await CheckForItemDeleted(parameters,
                async () => { await Delete(Item); ShouldSave = false; },
                async () => { await Close(); });
           
        }
    }
}
