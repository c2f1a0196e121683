 /*
  * Keeps a list of online look-up services, either web searches or translators, and remembers
  * which one the user picked across sessions. The constructor picks a roaming-settings key from
  * the service type. That key also decides which hard-coded list the lazy Services getter builds,
  * and the constructor then restores the saved choice by Id. Each service holds a back-reference
  * to its manager, so its select command goes through SelectService, which stores the new Id and
  * refreshes every IsSelected flag. A service turns user text into a URL, either as a query
  * parameter or as an escaped path suffix, and hands it to the launcher service.
  */
 namespace com.minera.Mvvm.Vokabel.Library.Utilities
 {
    using System;
    using System.Collections.ObjectModel;
    using Mvvm.Common;
    using Mvvm.Services.Process;
    using Mvvm.Services.Settings;
    using Mvvm.Utilities;
    using Mvvm.Utilities.Uri;

    public class OnlineLookUpServiceManager : BaseViewModel
    {
        public enum ServiceType
        {
            Search,
            Translate
        };

        private const string KeySelectedLookUpServiceSearch = "SelectedLookUpServiceSearch";
        private const string KeySelectedLookUpServiceTranslate = "SelectedLookUpServiceTranslate";

        /// <summary>
        /// Set once in the constructor. It is both the settings key and the switch that picks the
        /// service list, so it must be assigned before Services is first read.
        /// </summary>
        private string KeySelectedLookUpService;

        /// <summary>
        /// Index into Services of the chosen entry. SelectedService reads through it, so it must
        /// stay within the list bounds.
        /// </summary>
        private int SelectedServicePos;

        public OnlineLookUpServiceManager(ServiceType type)
        {
            if(type == ServiceType.Search)
            {
                KeySelectedLookUpService = KeySelectedLookUpServiceSearch;
            }
            else 
            {
               KeySelectedLookUpService = KeySelectedLookUpServiceTranslate;
            }

            SettingsReadWriterAbstract settings = IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;
            string savedSetting = settings.ValueAsString(KeySelectedLookUpService, null);

            // Falls back to the first entry when nothing is saved or when the saved Id matches no
            // entry in the list.
            SelectedServicePos = 0;
            for(int i = 0; i < Services.Count; i++)
            {
                if(Services[i].Id == savedSetting)
                {
                    SelectedServicePos = i;
                    break;
                }
            }

            // The loop above already read Services, which built the list, so these flags are set
            // on the freshly created entries.
            UpdateSelection();
        }

        protected void UpdateSelection()
        {
            for(int i = 0; i < Services.Count; i++)
            {
                Services[i].IsSelected = (i == SelectedServicePos);    
            }
        }

        /// <summary>
        /// Matches by reference, so only instances from this manager's own list take effect. Any
        /// other object leaves both the selection and the stored setting unchanged.
        /// </summary>
        protected void SelectService(OnlineLookUpService service)
        {
            for(int i = 0; i < Services.Count; i++)
            {
                if(Services[i] == service)
                {
                    SelectedServicePos = i;

                    SettingsReadWriterAbstract settings = IoC.Resolve<ISettingsTypeResolver>().RoamingSettings;
                    settings[KeySelectedLookUpService] = service.Id;

                    UpdateSelection();

                    return;       
                }

            }
        }

        public OnlineLookUpService SelectedService
        {
            get
            {
                return Services[SelectedServicePos];
            }
        }

        private ObservableCollection<OnlineLookUpService> _Services;
        public ObservableCollection<OnlineLookUpService> Services
        {
            get
            {
                if(_Services == null)
                {
                    _Services = new ObservableCollection<OnlineLookUpService>();

                    // Compares against the search key, so every type other than Search gets the
                    // translate list.
                    if(KeySelectedLookUpService == KeySelectedLookUpServiceSearch)
                    {
                        _Services.Add(new OnlineLookUpService("Google", "Google", "https://www.google.com/search", "q", this));
                        _Services.Add(new OnlineLookUpService("Bing", "Bing", "http://www.bing.com/search", "q", this));
                        _Services.Add(new OnlineLookUpService("Wikipedia", "Wikipedia", "http://www.wikipedia.org/wiki/", null, this));
                        _Services.Add(new OnlineLookUpService("Wiktionary", "Wiktionary", "http://www.wiktionary.org/wiki/", null, this));
                    }
                    else
                    {
                        _Services.Add(new OnlineLookUpService("GoogleTranslate", "Google Translate", "https://translate.google.com/", "text", this));
                        _Services.Add(new OnlineLookUpService("BingTranslate", "Bing Translate", "http://www.bing.com/translator/", "text", this));
                        _Services.Add(new OnlineLookUpService("Tyda", "Tyda", "http://tyda.se/search/", null, this));
                    }
                }
                return _Services;
            }
            set
            {
                SetPropertyValue(ref _Services, value, "Services");
            }

        }

        /// <summary>
        /// Describes one web service and its selected state, and is bound to the manager that
        /// created it so selection can be routed back.
        /// </summary>
        public class OnlineLookUpService : BaseViewModel
        {
            private OnlineLookUpServiceManager Manager;

            public OnlineLookUpService(string id, string name, string baseurl, string searchQueryName, OnlineLookUpServiceManager manager)
            {
                Id = id;
                Name = name;
                BaseUrl = baseurl;
                SearchQueryName = searchQueryName;
                Manager = manager;
            }

            public string Id{get; private set;}

            public string Name{get; private set;}

            public string BaseUrl{get; private set;}

            public string SearchQueryName{get; private set;}

            RelayCommand _CommandSelect;

            public RelayCommand CommandSelect
            {
                get
                {
                    return _CommandSelect ?? (_CommandSelect = new RelayCommand(ExecuteCommandSelect));
                }
            }

            void ExecuteCommandSelect()
            {
                Manager.SelectService(this);
            }

            bool _IsSelected;

            public bool IsSelected
            {
                get
                {
                    return _IsSelected;
                }

                set
                {
                    SetPropertyValue(ref _IsSelected, value, "IsSelected");
                }
            }

            public string CreateUrl(string text)
            {

                UriQueryBuilder queryBuilder = new UriQueryBuilder(BaseUrl);
                if(SearchQueryName != null)
                {
                    queryBuilder.Parameters.Add(SearchQueryName, text);
                }

                string url = queryBuilder.FormattedUri;

                if(SearchQueryName == null)
                {
                    url += Uri.EscapeDataString(text);
                }

                return url;
            }

            public void LaunchUrl(string text)
            {
                // Null, empty or whitespace-only text launches nothing.
                if(String.IsNullOrWhiteSpace(text))
                {
                    return;
                }

                string url = CreateUrl(text);
                IUriLauncherService serivce = IoC.Resolve<IUriLauncherService>();
                serivce.LaunchUri(url);
            }
        }
    }
}
