using System.Data.Objects.DataClasses;

// A DBVeltaNo modell (DBVeltaNo.csdl/.ssdl/.msl, beágyazott erőforrások) entitásai és kapcsolatai ebben az assemblyben.
[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("DBVeltaNoModel", "FK__NAVM2MDokumentum__000000000000140B", "VALLAL", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(DRANOVIA.VALLAL), "NAVM2MDokumentum", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(DRANOVIA.NAVM2MDokumentum), true)]
[assembly: EdmRelationshipAttribute("DBVeltaNoModel", "FK_FelhasznaloCege_Felhasznalo", "Felhasznalo", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(DRANOVIA.Felhasznalo), "FelhasznaloCege", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(DRANOVIA.FelhasznaloCege), true)]
