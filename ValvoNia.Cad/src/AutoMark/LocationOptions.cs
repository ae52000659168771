/*
 * Holds the serializable settings that decide where an automatic mark is placed and on which face,
 * as three option classes that raise change notifications. LocationOptions owns one FaceOptions
 * and one FindLocationOptions. It subscribes to their PropertyChanged events and raises them again
 * under its own Face and Find names, so a listener on the root also hears nested edits. Each class
 * has a copy constructor, a Copy wrapper that calls it, and a Validate that repairs bad values in
 * place. FaceOptions works out a face for each profile type, falling back first to its own default
 * and then to the type's default, and caches the result per profile category.
 */
namespace ValvoNia.Cad.AutoMark;

using Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Base.Enums;
using System.Xml.Serialization;
using static System.Enum;
using ProfileCategory = Base.Enums.Profile_Category;

[Serializable] public class FaceOptions : OptionsBase
{
   /// <summary>
   /// Every ProfileType value except Null, filled once by the static constructor; Validate adds an
   /// entry for any of these types missing from ProfileTypes.
   /// </summary>
   private static readonly HashSet<ProfileType> allTypes = new ( );
   static FaceOptions ( ) { foreach ( ProfileType type in GetValues ( typeof ( ProfileType ) ) ) { if ( type != ProfileType.Null ) { allTypes.Add ( type ); } } }
   private ProfileFaceOptions [ ] profileTypes;
   private Face                   defaultFace = ProfileType.Null.GetDefaultFace ( );
   /// <summary>
   /// Integer view of DefaultFace that is left out of XML; the setter goes through DefaultFace, so
   /// both change notifications fire.
   /// </summary>
   [XmlIgnore] public int DefaultFaceBinding { get { return ( int ) DefaultFace; } set { DefaultFace = ( Face ) value; } }
   public
      Face DefaultFace
   {
      get { return defaultFace; }
      set
      {
         if ( defaultFace != value )
         {
            defaultFace = value;
            OnPropertyChanged ( nameof ( DefaultFaceBinding ) );
            OnPropertyChanged ( nameof ( DefaultFace ) );
         }
      }
   }
   public ProfileFaceOptions [ ] ProfileTypes
   {
      get { return profileTypes; }
      set
      {
         // Handlers move from the old array's items to the new array's items, so only current
         // entries forward their changes; without the unsubscribe, replaced entries would keep
         // raising ProfileTypes changes.
         if ( profileTypes != value )
         {
            if ( profileTypes != null ) { foreach ( ProfileFaceOptions opt in profileTypes ) { opt.PropertyChanged -= OnProfileTypeOptionChanged; } }
            profileTypes = value;
            if ( profileTypes != null ) { foreach ( ProfileFaceOptions opt in profileTypes ) { opt.PropertyChanged += OnProfileTypeOptionChanged; } }
            OnPropertyChanged ( nameof ( ProfileTypes ) );
         }
      }
   }
   public
      FaceOptions ( )
   { ProfileTypes = new ProfileFaceOptions [ 0 ]; }
   /// <summary>
   /// Each entry is copied through its own Copy, so the copy and the source do not share entry
   /// objects; the category cache is not carried over and is rebuilt on first use.
   /// </summary>
   public FaceOptions ( FaceOptions item ) { if ( item == null ) { throw new ArgumentNullException ( nameof ( item ) ); } DefaultFace = item.DefaultFace; if ( item.ProfileTypes != null ) { ProfileFaceOptions [ ] temp = new ProfileFaceOptions [ item.ProfileTypes.Length ]; for ( int i = 0; i < item.ProfileTypes.Length; i++ ) { temp [ i ] = item.ProfileTypes [ i ].Copy ( ); } ProfileTypes = temp; } }
   public void
      Validate ( )
   {
      // DefaultFace must be one of the faces allowed for ProfileType.Null, otherwise it is reset
      // to that type's default.
      if ( ! ProfileType.Null.GetFaces ( ).ToHashSet ( ).Contains ( DefaultFace ) ) { DefaultFace = ProfileType.Null.GetDefaultFace ( ); }
      if ( ProfileTypes == null ) { ProfileTypes = new ProfileFaceOptions [ 0 ]; }
      if ( ProfileTypes != null )
      {
         HashSet<ProfileType>        found   = new ( );
         List<ProfileFaceOptions>    good    = new ( );
         bool                        changed = false;
         // Walks backwards, so when a type appears twice the later entry is kept: with entries
         // Beam→A then Beam→B, Beam→B survives. Entries for Null are dropped. The kept list ends
         // up in reverse order, but the array is only replaced when something was dropped or
         // added.
         for ( int i = ProfileTypes.Length - 1; i >= 0; i-- )
         {
            ProfileFaceOptions opt = ProfileTypes [ i ];
            if ( found.Contains ( opt.ProfileType ) || opt.ProfileType == ProfileType.Null ) { changed = true; }
            else
            {
               good.Add ( opt );
               found.Add ( opt.ProfileType );
               opt.Validate ( );
            }
         }
         // Adds a validated entry for each type that has no entry yet, so after Validate every
         // non-Null type has exactly one entry.
         foreach ( ProfileType type in allTypes )
         {
            if ( ! found.Contains ( type ) )
            {
               ProfileFaceOptions opt = new ( )
               {
                               ProfileType = type
               };
               opt.Validate ( );
               found.Add ( type );
               good.Add ( opt );
               changed = true;
            }
         }
         // Assigning only on change avoids a needless notification and a second round of handler
         // subscription.
         if ( changed ) { ProfileTypes = good.ToArray ( ); }
      }
   }
   public
      FaceOptions Copy ( ) { return new ( this ); }
   /// <summary>
   /// Cached per category and rebuilt only when the cache is empty or update is true, so later
   /// edits are not seen until the method is called with update set. Validate runs first so
   /// ProfileTypes is complete; the lookup cannot miss because the map holds every ProfileType
   /// value.
   /// </summary>
   public Dictionary < ProfileCategory, Face > GetFaceForProfileCategories ( bool update = false ) { if ( faceProfileCategories == null || update ) { Validate ( ); Dictionary < ProfileType, Face > dict = GetFaceForProfileTypes ( ); faceProfileCategories = new ( ); foreach ( ProfileCategory type in GetValues ( typeof ( ProfileCategory ) ) ) { ProfileType cattype = type.GetAutoMarkType ( ); Face face     = dict [ cattype ]; faceProfileCategories.Add ( type, face ); } } return faceProfileCategories; }
   private Dictionary < ProfileCategory, Face > faceProfileCategories;
   /// <summary>
   /// Returns the first entry for the type, or null when none matches.
   /// </summary>
   private ProfileFaceOptions GetProfileFaceOptions ( ProfileType type ) { ProfileFaceOptions [ ] options = ProfileTypes; for ( int i = 0; i < options.Length; i++ ) { ProfileFaceOptions option = options [ i ]; if ( option.ProfileType == type ) { return option; } }                                                                                                                                                                                                          return null; }
   private void
      OnProfileTypeOptionChanged ( object sender,
            PropertyChangedEventArgs e )
   { OnPropertyChanged ( nameof ( ProfileTypes ) ); }
   /// <summary>
   /// Holds a face for every ProfileType value, Null included, each one resolved by
   /// GetFaceForProfileType.
   /// </summary>
   private Dictionary < ProfileType, Face > GetFaceForProfileTypes ( ) { Dictionary < ProfileType, Face > t = new ( ); foreach ( ProfileType type in Enum.GetValues ( typeof ( ProfileType ) ) ) { Face face = GetFaceForProfileType ( type ); t.Add ( type, face ); }                              return t; }
   /// <summary>
   /// Resolution order: the first matching entry's face; if there is none, or it is Null,
   /// DefaultFace; if that face is not allowed for the type, the type's default. For example, an
   /// entry with face Null and a DefaultFace outside type.GetFaces() gives type.GetDefaultFace().
   /// </summary>
   private Face GetFaceForProfileType ( ProfileType type ) { ProfileFaceOptions [ ] cats = ProfileTypes; Face result = Face.Null; for ( int i = 0; i < cats.Length; i++ ) { ProfileFaceOptions c = cats [ i ]; if ( c.ProfileType == type ) { result = c.Face; break; } } if ( result == Face.Null ) { result = DefaultFace; } if ( ! type.GetFaces ( ).Contains ( result ) ) { result = type.GetDefaultFace ( ); } return result; }
}
[Serializable] public
   class FindLocationOptions : OptionsBase
{
   public const MarkLocation DefaultAlignment = MarkLocation.MiddleLeft;
   /// <summary>
   /// Validate accepts only these three middle alignments and resets any other to MiddleLeft.
   /// </summary>
   public static readonly
      MarkLocation [ ] ValidAlignement = { MarkLocation.MiddleLeft,
                                          MarkLocation.MiddleCenter,
                                          MarkLocation.MiddleRight };
   private MarkLocation alignment = MarkLocation.MiddleLeft;
   private double       edgeGap;
   public MarkLocation Alignment { get { return alignment; } set { if ( alignment != value ) { alignment = value; OnPropertyChanged ( nameof ( Alignment ) ); } } }
   public double
      EdgeGap
   {
      get { return edgeGap; }
      set
      {
         if ( edgeGap != value )
         {
            edgeGap = value;
            OnPropertyChanged ( nameof ( EdgeGap ) );
         }
      }
   }
   public FindLocationOptions ( )            { }
   public FindLocationOptions ( FindLocationOptions item ) { if ( item == null ) { throw new ArgumentNullException ( nameof ( item ) ); } Alignment   = item.Alignment; EdgeGap = item.EdgeGap; }
   public void
      Validate ( )
   {
      if ( ! ValidAlignement.Contains ( Alignment ) ) { Alignment = MarkLocation.MiddleLeft; }
      // Negative gaps are clamped to zero; larger values are left as they are.
      if ( EdgeGap < 0 ) { EdgeGap = 0; }
   }
   public
      FindLocationOptions Copy ( ) { return new ( this ); }
}
[Serializable] public
   class LocationOptions : OptionsBase
{
   private double defaultX;
   private FaceOptions face;
   private FindLocationOptions find;
   private double defaultY;
   public double DefaultX { get { return defaultX; } set { if ( defaultX != value ) { defaultX = value; OnPropertyChanged ( nameof ( DefaultX ) ); } } }
   public
      FaceOptions Face
   {
      get { return face; }
      set
      {
         // Compares by reference, then moves the change handler from the old child to the new one.
         if ( ! ReferenceEquals ( face, value ) )
         {
            if ( face != null ) { face.PropertyChanged -= OnFaceChanged; }
            face = value;
            if ( face != null ) { face.PropertyChanged += OnFaceChanged; }
            OnPropertyChanged ( nameof ( Face ) );
         }
      }
   }
   public FindLocationOptions Find { get { return find; } set { if ( ! ReferenceEquals ( find, value ) ) { if ( find != null ) { find.PropertyChanged -= OnFindChanged; } find = value; if ( find != null ) { find.PropertyChanged += OnFindChanged; } OnPropertyChanged ( nameof ( Find ) ); } } }
   public double DefaultY { get { return defaultY; } set { if ( defaultY != value ) { defaultY = value; OnPropertyChanged ( nameof ( DefaultY ) ); } } }
   /// <summary>
   /// Children are created through the setters so their change handlers are attached.
   /// </summary>
   public
      LocationOptions ( )
   {
      Face = new ( );
      Find = new ( );
   }
   /// <summary>
   /// If the source has a null child, the copy keeps a null child too, because this constructor
   /// does not run the default one; Validate later replaces it.
   /// </summary>
   public LocationOptions ( LocationOptions item ) { if ( item == null ) { throw new ArgumentNullException ( nameof ( item ) ); } DefaultX = item.DefaultX; if ( item.Face != null ) { Face = item.Face.Copy ( ); } if ( item.Find != null ) { Find = item.Find.Copy ( ); } DefaultY = item.DefaultY; }
   public void
      Validate ( )
   {
      // Null children are replaced with fresh instances before each child validates itself.
      if ( Face == null ) { Face = new ( ); }
      Face.Validate ( );
      if ( Find == null ) { Find = new ( ); }
      Find.Validate ( );
   }
   public
      LocationOptions Copy ( ) { return new ( this ); }
   /// <summary>
   /// Raised again as a Face change; the inner property name in e is not passed on.
   /// </summary>
   private void
      OnFaceChanged ( object sender,
            PropertyChangedEventArgs e )
   { OnPropertyChanged ( nameof ( Face ) ); }
   private void
      OnFindChanged ( object sender,
            PropertyChangedEventArgs e )
   { OnPropertyChanged ( nameof ( Find ) ); }
}
