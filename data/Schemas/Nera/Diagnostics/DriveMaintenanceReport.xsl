<?xml version="1.0" encoding="utf-8"?>
<!-- The maintenance report (MntReportBusinessPresenter: the serialized List<TempReportPageData>) as HTML, one table per group. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/">
    <html><body>
      <h1>Maintenance report</h1>
      <xsl:for-each select="//ReportGroupData">
        <h3><xsl:value-of select="groupName" /></h3>
        <table border="1">
          <xsl:for-each select="reportElement/ReportElement">
            <tr><td><xsl:value-of select="Label" /></td><td><xsl:value-of select="Value" /></td><td><xsl:value-of select="OptionalValue" /></td></tr>
          </xsl:for-each>
        </table>
      </xsl:for-each>
    </body></html>
  </xsl:template>
</xsl:stylesheet>
