/*
 * Stand-in for the SAT device library PelrizoSAT.dll (built as libPelrizoSAT.so, which Mono loads
 * for DllImport "PelrizoSAT.dll"). It exports the 14 entry points that
 * src/Utils/PelrizoSATFunctions.cs imports and answers each call with the pipe-separated reply of
 * the SAT specification: session number, return code and message, SEFAZ code and message, then
 * the fields of that command. It keeps a small device state in memory: the activation code
 * ("00000000" until AtivarSAT sets one), the emergency code (the last 8 digits of the serial
 * number), activated and blocked state, the network configuration, the replies of past sessions
 * and one log line per call, which ExtrairLogs returns base64-encoded.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define SERIAL "900004019"
#define EMERGENCY_CODE "00900004"
#define MAX_LOG 400
#define MAX_SESSIONS 100

static char activationCode[64] = "00000000";
static char cnpjContribuinte[32] = "";
static int activated = 0;
static int blocked = 0; /* 0 unblocked, 2 blocked by the taxpayer */
static int lastCfe = 0;
static char lanIP[32] = "192.168.0.10", lanMask[32] = "255.255.255.0", lanGW[32] = "192.168.0.1";
static char lanDNS1[32] = "8.8.8.8", lanDNS2[32] = "8.8.4.4", lanType[16] = "DHCP";
static char *logLines[MAX_LOG];
static int logCount = 0;
static struct { int session; char *reply; } sessions[MAX_SESSIONS];
static int sessionCount = 0;
static char *lastFiscalReply = NULL;
static __thread char *result = NULL;

static void now(char *out, const char *fmt)
{
    time_t t = time(NULL);
    strftime(out, 32, fmt, localtime(&t));
}

static void addLog(const char *level, const char *text)
{
    char ts[32], *line;
    now(ts, "%Y%m%d%H%M%S");
    line = malloc(strlen(ts) + strlen(level) + strlen(text) + 8);
    sprintf(line, "%s|SAT|%s|%s", ts, level, text);
    if (logCount == MAX_LOG) {
        free(logLines[0]);
        memmove(logLines, logLines + 1, sizeof(char *) * (MAX_LOG - 1));
        logCount--;
    }
    logLines[logCount++] = line;
}

/* Builds the reply "session|code|message|sefazCode|sefazMessage[|extra]", logs it and keeps it
   for ConsultarNumeroSessao. */
static const char *reply(int session, const char *code, const char *message, const char *extra)
{
    char logText[256];
    size_t len = strlen(message) + (extra ? strlen(extra) : 0) + 64;
    free(result);
    result = malloc(len);
    snprintf(result, len, "%06d|%s|%s|||%s", session, code, message, extra ? extra : "");
    if (!extra) result[strlen(result) - 1] = '\0';
    else if (!*extra) result[strlen(result) - 1] = '\0';

    snprintf(logText, sizeof logText, "Sessao %06d: %s - %s", session, code, message);
    addLog(strcmp(code + strlen(code) - 3, "000") == 0 || strcmp(code, "04006") == 0 ? "info" : "erro", logText);

    if (sessionCount == MAX_SESSIONS) {
        free(sessions[0].reply);
        memmove(sessions, sessions + 1, sizeof(sessions[0]) * (MAX_SESSIONS - 1));
        sessionCount--;
    }
    sessions[sessionCount].session = session;
    sessions[sessionCount].reply = strdup(result);
    sessionCount++;
    return result;
}

static int codeOk(const char *code)
{
    return code && strcmp(code, activationCode) == 0;
}

static char *base64(const unsigned char *data, size_t len)
{
    static const char tbl[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    char *out = malloc(4 * ((len + 2) / 3) + 1), *p = out;
    size_t i;
    for (i = 0; i < len; i += 3) {
        unsigned v = data[i] << 16 | (i + 1 < len ? data[i + 1] << 8 : 0) | (i + 2 < len ? data[i + 2] : 0);
        *p++ = tbl[v >> 18 & 63];
        *p++ = tbl[v >> 12 & 63];
        *p++ = i + 1 < len ? tbl[v >> 6 & 63] : '=';
        *p++ = i + 2 < len ? tbl[v & 63] : '=';
    }
    *p = '\0';
    return out;
}

/* Text of <tag>...</tag> in xml, copied into out ("" when absent). */
static void xmlValue(const char *xml, const char *tag, char *out, size_t size)
{
    char open[64], close[64];
    const char *start, *end;
    snprintf(open, sizeof open, "<%s>", tag);
    snprintf(close, sizeof close, "</%s>", tag);
    out[0] = '\0';
    if (!xml || !(start = strstr(xml, open)) || !(end = strstr(start, close))) return;
    start += strlen(open);
    if ((size_t)(end - start) >= size) return;
    memcpy(out, start, end - start);
    out[end - start] = '\0';
}

static const char *csr(int session, const char *code, const char *message)
{
    char subject[128], *encoded, *pem;
    const char *r;
    snprintf(subject, sizeof subject, "CN=SAT %s, O=%s, C=BR", SERIAL, cnpjContribuinte);
    encoded = base64((const unsigned char *)subject, strlen(subject));
    pem = malloc(strlen(encoded) + 96);
    sprintf(pem, "-----BEGIN CERTIFICATE REQUEST-----\n%s\n-----END CERTIFICATE REQUEST-----", encoded);
    r = reply(session, code, message, pem);
    free(encoded);
    free(pem);
    return r;
}

const char *AtivarSAT(int numeroSessao, int subComando, const char *codigoDeAtivacao, const char *cnpj, int cUF)
{
    if (subComando == 3) {
        if (!activated) return reply(numeroSessao, "04007", "SAT ainda não ativado", NULL);
        if (!codeOk(codigoDeAtivacao)) return reply(numeroSessao, "04002", "Código de ativação inválido", NULL);
        return csr(numeroSessao, "04006", "CSR ICP-BRASIL criado com sucesso");
    }
    if (activated) return reply(numeroSessao, "04003", "SAT já ativado", NULL);
    if (!cnpj || strlen(cnpj) != 14 || cUF <= 0) return reply(numeroSessao, "04002", "CNPJ ou UF inválido", NULL);
    strncpy(activationCode, codigoDeAtivacao ? codigoDeAtivacao : "", sizeof activationCode - 1);
    strncpy(cnpjContribuinte, cnpj, sizeof cnpjContribuinte - 1);
    if (subComando == 2)
        return csr(numeroSessao, "04006", "CSR ICP-BRASIL criado com sucesso");
    activated = 1;
    return reply(numeroSessao, "04000", "Ativado corretamente", NULL);
}

const char *ComunicarCertificadoICPBRASIL(int numeroSessao, const char *codigoDeAtivacao, const char *certificado)
{
    if (!codeOk(codigoDeAtivacao)) return reply(numeroSessao, "05001", "Código de ativação inválido", NULL);
    if (!certificado || !strstr(certificado, "CERTIFICATE")) return reply(numeroSessao, "05002", "Certificado inválido", NULL);
    activated = 1;
    return reply(numeroSessao, "05000", "Certificado transmitido com sucesso", NULL);
}

const char *ConsultarSAT(int numeroSessao)
{
    return reply(numeroSessao, "08000", "SAT em operação", NULL);
}

const char *AssociarAssinatura(int numeroSessao, const char *codigoDeAtivacao, const char *cnpjValue, const char *assinaturaCnpj)
{
    if (!codeOk(codigoDeAtivacao)) return reply(numeroSessao, "13001", "Código de ativação inválido", NULL);
    if (!cnpjValue || strlen(cnpjValue) != 28) return reply(numeroSessao, "13004", "CNPJs informados fora do padrão", NULL);
    if (!assinaturaCnpj || strlen(assinaturaCnpj) == 0) return reply(numeroSessao, "13003", "Assinatura fora do padrão informado", NULL);
    return reply(numeroSessao, "13000", "Assinatura do AC Registrada", NULL);
}

const char *ConsultarNumeroSessao(int numeroSessao, const char *codigoDeAtivacao, int cNumeroSessao)
{
    int i;
    if (!codeOk(codigoDeAtivacao)) return reply(numeroSessao, "11001", "Código de ativação inválido", NULL);
    for (i = sessionCount - 1; i >= 0; i--)
        if (sessions[i].session == cNumeroSessao) {
            char *found = strdup(sessions[i].reply);
            addLog("info", "Consulta de numero de sessao");
            free(result);
            result = found;
            return result;
        }
    return reply(numeroSessao, "11003", "Sessão não existe", NULL);
}

const char *ConsultarUltimaSessaoFiscal(int numeroSessao, const char *codigoDeAtivacao)
{
    if (!codeOk(codigoDeAtivacao)) return reply(numeroSessao, "19001", "Código de ativação inválido", NULL);
    if (!lastFiscalReply) return reply(numeroSessao, "19002", "Nenhuma sessão fiscal encontrada", NULL);
    free(result);
    result = strdup(lastFiscalReply);
    return result;
}

const char *TrocarCodigoDeAtivacao(int numeroSessao, const char *codigoDeAtivacao, int opcao, const char *novoCodigo, const char *confirmacao)
{
    if (opcao == 2 ? strcmp(codigoDeAtivacao ? codigoDeAtivacao : "", EMERGENCY_CODE) != 0 : !codeOk(codigoDeAtivacao))
        return reply(numeroSessao, opcao == 2 ? "18002" : "18001", opcao == 2 ? "Código de ativação de emergência incorreto" : "Código de ativação inválido", NULL);
    if (!novoCodigo || !confirmacao || strcmp(novoCodigo, confirmacao) != 0 || strlen(novoCodigo) < 8)
        return reply(numeroSessao, "18003", "Confirmação do novo código não confere", NULL);
    strncpy(activationCode, novoCodigo, sizeof activationCode - 1);
    return reply(numeroSessao, "18000", "Código de ativação alterado com sucesso", NULL);
}

const char *BloquearSAT(int numeroSessao, const char *codigoDeAtivacao)
{
    if (!codeOk(codigoDeAtivacao)) return reply(numeroSessao, "16001", "Código de ativação inválido", NULL);
    if (blocked) return reply(numeroSessao, "16002", "Equipamento SAT já está bloqueado", NULL);
    blocked = 2;
    return reply(numeroSessao, "16000", "Equipamento SAT bloqueado com sucesso", NULL);
}

const char *DesbloquearSAT(int numeroSessao, const char *codigoDeAtivacao)
{
    if (!codeOk(codigoDeAtivacao)) return reply(numeroSessao, "17001", "Código de ativação inválido", NULL);
    if (!blocked) return reply(numeroSessao, "17004", "Equipamento SAT não está bloqueado", NULL);
    blocked = 0;
    return reply(numeroSessao, "17000", "Equipamento SAT desbloqueado com sucesso", NULL);
}

const char *ExtrairLogs(int numeroSessao, const char *codigoDeAtivacao)
{
    size_t len = 0;
    int i;
    char *text, *encoded;
    const char *r;
    if (!codeOk(codigoDeAtivacao)) return reply(numeroSessao, "15001", "Código de ativação inválido", NULL);
    for (i = 0; i < logCount; i++) len += strlen(logLines[i]) + 1;
    text = calloc(len + 1, 1);
    for (i = 0; i < logCount; i++) {
        strcat(text, logLines[i]);
        strcat(text, "\n");
    }
    encoded = base64((const unsigned char *)text, strlen(text));
    r = reply(numeroSessao, "15000", "Transferência completa", encoded);
    free(text);
    free(encoded);
    return r;
}

const char *AtualizarSoftwareSAT(int numeroSessao, const char *codigoDeAtivacao)
{
    if (!codeOk(codigoDeAtivacao)) return reply(numeroSessao, "14001", "Código de ativação inválido", NULL);
    return reply(numeroSessao, "14000", "Software atualizado com sucesso", NULL);
}

const char *ConfigurarInterfaceDeRede(int numeroSessao, const char *codigoDeAtivacao, const char *xml)
{
    char tipoInter[16], tipoLan[16];
    if (!codeOk(codigoDeAtivacao)) return reply(numeroSessao, "12001", "Código de ativação inválido", NULL);
    xmlValue(xml, "tipoInter", tipoInter, sizeof tipoInter);
    xmlValue(xml, "tipoLan", tipoLan, sizeof tipoLan);
    if (!*tipoInter || !*tipoLan) return reply(numeroSessao, "12003", "Configuração de rede inválida", NULL);
    strcpy(lanType, tipoLan);
    if (strcmp(tipoLan, "IPFIX") == 0) {
        xmlValue(xml, "lanIP", lanIP, sizeof lanIP);
        xmlValue(xml, "lanMask", lanMask, sizeof lanMask);
        xmlValue(xml, "lanGW", lanGW, sizeof lanGW);
        xmlValue(xml, "lanDNS1", lanDNS1, sizeof lanDNS1);
        xmlValue(xml, "lanDNS2", lanDNS2, sizeof lanDNS2);
    }
    return reply(numeroSessao, "12000", "Rede Configurada com Sucesso", NULL);
}

const char *TesteFimAFim(int numeroSessao, const char *codigoDeAtivacao, const char *dadosVenda)
{
    char ts[32], ym[32], cnpj[32], extra[4096 + 256], *encoded;
    const char *r;
    if (!codeOk(codigoDeAtivacao)) return reply(numeroSessao, "09001", "Código de ativação inválido", NULL);
    if (blocked) return reply(numeroSessao, "09003", "SAT bloqueado", NULL);
    if (!dadosVenda || !strstr(dadosVenda, "<CFe") || !strstr(dadosVenda, "<emit>"))
        return reply(numeroSessao, "09004", "Erro de validação do conteúdo", NULL);
    xmlValue(strstr(dadosVenda, "<emit>"), "CNPJ", cnpj, sizeof cnpj);
    if (strlen(cnpj) != 14) strcpy(cnpj, "00000000000000");
    now(ts, "%Y%m%d%H%M%S");
    now(ym, "%y%m");
    lastCfe++;
    encoded = base64((const unsigned char *)dadosVenda, strlen(dadosVenda) > 4096 ? 4096 : strlen(dadosVenda));
    snprintf(extra, sizeof extra, "%.4000s|%s|%06d|CFe35%s%s59%s%06d%06d0", encoded, ts, lastCfe, ym, cnpj, SERIAL, lastCfe, numeroSessao % 1000000);
    free(encoded);
    r = reply(numeroSessao, "09000", "Emitido com sucesso", extra);
    free(lastFiscalReply);
    lastFiscalReply = strdup(r);
    return r;
}

const char *ConsultarStatusOperacional(int numeroSessao, const char *codigoDeAtivacao)
{
    char ts[32], extra[1024];
    if (!codeOk(codigoDeAtivacao)) return reply(numeroSessao, "10001", "Código de ativação inválido", NULL);
    now(ts, "%Y%m%d%H%M%S");
    snprintf(extra, sizeof extra,
             "%s|%s|%s|00:1A:2B:3C:4D:5E|%s|%s|%s|%s|CONECTADO|ALTO|4294967296|%d|%s|01.02.03|0.08|%06d|%06d|%06d|%s|%s|20250101|20300101|%d",
             SERIAL, lanType, lanIP, lanMask, lanGW, lanDNS1, lanDNS2, 1048576 + lastCfe * 4096, ts,
             lastCfe, lastCfe ? 1 : 0, lastCfe, ts, ts, blocked);
    return reply(numeroSessao, "10000", "Resposta com Sucesso", extra);
}
