/*
 * Turns a template name into a new template instance, using exact, case-sensitive string
 * comparison. Each name in the long else-if chain maps to its own class. After that chain, groups
 * of names share one class: the Events names map to SDEvents, the Rules names to SDRules, and the
 * Conditions names to SDConditions. A name that matches nothing returns null, so callers must
 * check the result before using it.
 */
namespace Artech.TemplateEngine {
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Has only static members and a private constructor, so it cannot be instantiated from outside
    /// the class.
    /// </summary>
    [Serializable()]
    public class TemplatesClassesFactory {
        
        private TemplatesClassesFactory() {
        }
        
        /// <summary>
        /// Returns a new object on every call, so callers never share template state through this
        /// method. Comparison uses string ==, which is ordinal: "sdview" matches nothing and
        /// returns null, while "SDView" returns an SDView. A null templateName also matches
        /// nothing.
        /// </summary>
        public static Template GetTemplateInstance(string templateName) {
            // The checks are nested else branches, so the first equal name returns at once. A name
            // that matches none of them falls through to the grouped checks below.
            if ((templateName == "SDLevels")) {
                return new SDLevels();
            }
            else {
                if ((templateName == "SDSelection")) {
                    return new SDSelection();
                }
                else {
                    if ((templateName == "SDGridChilds")) {
                        return new SDGridChilds();
                    }
                    else {
                        if ((templateName == "SDGridLayouts")) {
                            return new SDGridLayouts();
                        }
                        else {
                            if ((templateName == "SDFixedData")) {
                                return new SDFixedData();
                            }
                            else {
                                if ((templateName == "SDView")) {
                                    return new SDView();
                                }
                                else {
                                    if ((templateName == "SDViewChilds")) {
                                        return new SDViewChilds();
                                    }
                                    else {
                                        if ((templateName == "SDViewLayouts")) {
                                            return new SDViewLayouts();
                                        }
                                        else {
                                            if ((templateName == "SDSectionGrid")) {
                                                return new SDSectionGrid();
                                            }
                                            else {
                                                if ((templateName == "SDSectionTabular")) {
                                                    return new SDSectionTabular();
                                                }
                                                else {
                                                    if ((templateName == "SDSectionTabularChilds")) {
                                                        return new SDSectionTabularChilds();
                                                    }
                                                    else {
                                                        if ((templateName == "SDSectionTabularLayouts")) {
                                                            return new SDSectionTabularLayouts();
                                                        }
                                                        else {
                                                            if ((templateName == "SDTransaction")) {
                                                                return new SDTransaction();
                                                            }
                                                            else {
                                                                if ((templateName == "SDTransactionChilds")) {
                                                                    return new SDTransactionChilds();
                                                                }
                                                                else {
                                                                    if ((templateName == "SDTransactionLayouts")) {
                                                                        return new SDTransactionLayouts();
                                                                    }
                                                                    else {
                                                                        if ((templateName == "SDTransactionData")) {
                                                                            return new SDTransactionData();
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The four Events names map to the same SDEvents type. For example, "SDGridEvents" and
            // "SDTransactionEvents" both get a fresh SDEvents, and nothing is passed to tell which
            // name was requested.
            if ((templateName == "SDGridEvents") || (templateName == "SDViewEvents") || (templateName == "SDSectionTabularEvents") || (templateName == "SDTransactionEvents")) {
                return new SDEvents();
            }
            // The four Rules names map to SDRules in the same way, again without passing the
            // requested name.
            if ((templateName == "SDGridRules") || (templateName == "SDViewRules") || (templateName == "SDSectionTabularRules") || (templateName == "SDTransactionRules")) {
                return new SDRules();
            }
            // Only these three Conditions names map to SDConditions. Any other name ending in
            // "Conditions" continues to the checks below.
            if ((templateName == "SDGridConditions") || (templateName == "SDViewConditions") || (templateName == "SDSectionTabularConditions")) {
                return new SDConditions();
            }
            if ((templateName == "SDVariables")) {
                return new SDVariables();
            }
            // Reached for any name not listed above, including null and the empty string.
            return null;
        }
    }
}
