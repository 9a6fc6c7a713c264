using System;

namespace CommonFmkMessages
{
	/// <summary>
	/// Représente un attribut "Add Tab Page"
	/// <para>L'owner est la source</para>
	/// <para>La cible est la fonction de gestion de la forme principale. Une fois la page ajoutée, on renvoi un TabPageAttribute à l'owner</para>
	/// </summary>
  [Serializable]
  public class AddTabPageAttribute
  {
    /// <summary>
		/// Identification du conteneur accueillant le TabControl (L'owner)
		/// </summary>
    public string OwnerID { get; set; }
		/// <summary>
		/// Identification de la page
		/// </summary>
    public string TabPageID { get; set; }
		/// <summary>
		/// Identification du panel qui sera ajouté dans la page
		/// </summary>
		public string PanelID { get; set; }
		/// <summary>
		/// Ordre d'affichage de la page dans le tabControl
		/// <para>&lt;= 0 : Ajout en queue sans tenir compte des autres pages</para>
		/// <para>&gt; 0 : Ajout à la position indiquée</para>
		/// </summary>
		public int TabOrder { get; set; }
		/// <summary>
		/// Visibilité de la page dans le onglet
		/// </summary>
		public bool Visible { get; set; }
		/// <summary>
		/// Contexte d'aide à exploiter éventuellement, par exemple pour l'affichage d'une info bulle. Par exemple le nom du fichier html
		/// </summary>
		public string HelpContext { get; set; }
		/// <summary>
		/// Identifiant de l'attribut à utiliser pour recupérer le titre
		/// </summary>
		public string TitleAttributeID { get; set; }
		/// <summary>
		/// Titre optionnel à afficher dans l'onglet
		/// </summary>
		public string TitleAttribute { get; set; }
		/// <summary>
		/// Identifiant de l'attribut à utiliser pour recupérer l'image
		/// </summary>
		public string BitmapAttributeID { get; set; }
		/// <summary>
		/// Image optionnelle à afficher dans l'onglet
		/// </summary>
		public string BitmapAttribute { get; set; }
		/// <summary>
		/// Page "amovible"
		/// </summary>
		public bool Closable { get; set; }
  }

	/// <summary>
	/// Reprèsente un attribut de Suppression de Tabpage
	/// <para>L'owner est la source</para>
	/// <para>La cible est la fonction de gestion de la forme principale.</para>
	/// </summary>
	[Serializable]
  public class RemoveTabPageAttribute
  {
    /// <summary>
    /// Identification du conteneur accueillant le TabControl (L'owner)
    /// </summary>
    public string OwnerID { get; set; }
    /// <summary>
    /// Identification de la page
    /// </summary>
    public string TabPageID { get; set; }
  }

	/// <summary>
	/// Représente une page de l'onglet
	/// </summary>
	[Serializable]
  public class TabPageAttribute
  {
    /// <summary>
    /// Identification du conteneur accueillant le TabControl (L'owner)
    /// </summary>
    public string OwnerID { get; set; }
    /// <summary>
    /// Identification de la page
    /// </summary>
    public string TabPageID { get; set; }
  }

	/// <summary>
	/// Attribut d'activation d'une page de l'onglet
	/// </summary>
	[Serializable]
	public class EnableTabPageAttribute
	{
		/// <summary>
		/// Identification du conteneur accueillant le TabControl (L'owner)
		/// </summary>
		public string OwnerID { get; set; }
		/// <summary>
		/// Identification de la page
		/// </summary>
		public string TabPageID { get; set; }
		/// <summary>
		/// Indique si la page est activée ou non
		/// </summary>
		public bool EnableState { get; set; }
	}

	/// <summary>
	/// Attribut d'indication de changement de visibilité d'une page d'un onglet
	/// </summary>
	[Serializable]
	public class TabPageVisibilityChangeAttribute
	{
		/// <summary>
		/// Identification du conteneur accueillant le TabControl (L'owner)
		/// </summary>
		public string OwnerID { get; set; }
		/// <summary>
		/// Identification de la page
		/// </summary>
		public string TabPageID { get; set; }
		/// <summary>
		/// Indique si la page est affichée ou non
		/// </summary>
		public bool ShowedState { get; set; }
	}

	/// <summary>
	/// Attribut de demande d'affichage d'une page d'un onglet
	/// </summary>
	[Serializable]
	public class ShowTabPageAttribute
	{
		/// <summary>
		/// Identification du conteneur accueillant le TabControl (L'owner)
		/// </summary>
		public string OwnerID { get; set; }
		/// <summary>
		/// Identification de la page
		/// </summary>
		public string TabPageID { get; set; }
		/// <summary>
		/// Indique si la page est affichée ou non
		/// </summary>
		public bool ShowedState { get; set; }
	}

	/// <summary>
	/// Attribut de demande d'activation d'une page d'un onglet
	/// </summary>
	[Serializable]
	public class ActivateTabPageAttribute
	{
		/// <summary>
		/// Identification du conteneur accueillant le TabControl (L'owner)
		/// </summary>
		public string OwnerID { get; set; }
		/// <summary>
		/// Identification de la page
		/// </summary>
		public string TabPageID { get; set; }
	}

}
