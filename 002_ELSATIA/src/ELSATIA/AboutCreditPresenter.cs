/*
 * Builds a table from each about-screen button to its link text, read through Services.GetText.
 * Once a view is given, it attaches a touch handler to the matching button of that view. URL
 * checks go to ResourceString.ShouldLoadUrl. One overload works out the scheme from the URL
 * itself. The constructor always fills the table, so it is ready before InitializeWithView walks
 * it.
 */
using System.Collections.Generic;
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA
{
    public class AboutCreditPresenter
    {
        private IAboutCreditView m_view;
        private Dictionary<AboutButtons, string> m_linksFr;

        public AboutCreditPresenter()
        {
            // Link texts are read once, here, so every handler uses the value that GetText
            // returned when the presenter was built.
            m_linksFr = new Dictionary<AboutButtons, string>() 
                                { 
                                    { AboutButtons.ELSATIA, Services.GetText("AboutLinkELSATIA") },
                                    { AboutButtons.CLD, Services.GetText("AboutLinkCLD") },
                                    { AboutButtons.Canada, Services.GetText("AboutLinkCanada") },
                                    { AboutButtons.GouvQc, Services.GetText("AboutLinkGouvQc") },
                                    { AboutButtons.CapitalDesk, Services.GetText("AboutLinkCapitalDesk") },
                                    { AboutButtons.CityQc, Services.GetText("AboutLinkCityQc") },
                                    { AboutButtons.CoteDeBeaupre, Services.GetText("AboutLinkCoteDeBeaupre") },
                                    { AboutButtons.IleOrleans, Services.GetText("AboutLinkIleOrleans") },
                                    { AboutButtons.JacquesCartier, Services.GetText("AboutLinkJacquesCartier") },
                                    { AboutButtons.Portneuf, Services.GetText("AboutLinkPortneuf") },
                                    { AboutButtons.Gardanex, Services.GetText("AboutLinkGardanex") },
                                    { AboutButtons.Amalgame, Services.GetText("AboutLinkAmalgame") }        
                                };
        }

        public bool ShouldLoadUrl(string scheme, string url)
        {
            return ResourceString.ShouldLoadUrl(scheme, url);
        }

        public bool ShouldLoadUrl(string url)
        {
            // GetStringUrlScheme takes the scheme out of the URL, and the two-argument check then
            // gets both parts.
            return ResourceString.ShouldLoadUrl(ResourceString.GetStringUrlScheme(url), url);
        }

        public void InitializeWithView(IAboutCreditView view)
        {
            m_view = view;
			foreach(var kvp in m_linksFr)
			{
				// GetButtonWithLink is called once per table entry, so the view must give back a
				// button for every key; a null button would throw when the handler is attached.
				var btn = m_view.GetButtonWithLink(kvp.Key);
				// url is a new local on each pass, so each lambda keeps the link of its own
				// button.
				var url = kvp.Value;
				btn.Touched += (sender) => {ShouldLoadUrl(url);};
			}
        }

    }
}
